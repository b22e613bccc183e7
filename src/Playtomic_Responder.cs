/*
 * Keeps responses keyed by name, so a result stored under one name can later be fetched by that
 * same name.
 */
using System.Collections.Generic;


public class Playtomic_Responder
{
    public Dictionary<string, Playtomic_Response> Responses = new Dictionary<string, Playtomic_Response>();

    public Playtomic_Responder() { }

    public Playtomic_Response GetResponse(string name)
    {
        if (Responses.ContainsKey(name))
        {
            return Responses[name];
        }

        // An unknown name yields a general error response instead of null.
        return Playtomic_Response.GeneralError("No response found");
    }

    public void SetResponse(Playtomic_Response response, string name)
    {
        // Storing under an existing name replaces the earlier response.
        if (Responses.ContainsKey(name))
        {
            Responses[name] = response;
        }
        else
        {
            Responses.Add(name, response);
        }
    }
}
