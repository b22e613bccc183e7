using UnityEngine;

//Marks a cloud that a ThunderTrigger shows when the player walks in.
public class Cloud : MonoBehaviour
{
}
