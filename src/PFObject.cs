#if !DISABLE_PLAYTOMIC

using UnityEngine;
using System;
using System.Collections.Generic;

public class PFObject
{

    public string ObjectId;
    public string ClassName;
    public DateTime UpdatedAt;
    public DateTime CreatedAt;
    public string Password;



    public List<PFPointer> Pointers = new List<PFPointer>();
    public Dictionary<string, string> Data = new Dictionary<string, string>();
		
	
}

#endif
