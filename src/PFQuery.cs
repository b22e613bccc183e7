#if !DISABLE_PLAYTOMIC

using UnityEngine;
using System.Collections.Generic;


public class PFQuery
{
    public string ClassName;

    public string Order;

    public int Limit = 10;

    public List<PFPointer> WherePointers = new List<PFPointer>();
    public Dictionary<string, string> WhereData = new Dictionary<string, string>();
}

#endif
