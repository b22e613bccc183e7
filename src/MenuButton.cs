using UnityEngine;

public class MenuButton : MonoBehaviour
{

    public GameObject button1;

    // Use this for initialization
    void Start()
    {
        OnSelected( true );
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnSelected( bool on )
    {
        if ( on ) {

        }
    }

}
