/*
 * Swaps the renderer's main texture through textureArray at 30 frames per second, looping over
 * time.
 */
using UnityEngine;

public class TextureArrayScript : MonoBehaviour {
    public Texture[] textureArray;
    private float framesPerSecond = 30;
    // Use this for initialization
    void Start () {
        
    }
    
    // Update is called once per frame
    void Update ()
    {
        // Time multiplied by frame rate, modulo the array length, picks the frame. For example, at
        // 2.1 s with 8 textures, 63 % 8 = 7.
        float index = Time.time * framesPerSecond % textureArray.Length;
        int SecondIndex = Mathf.FloorToInt(index);
        Debug.Log(index + "index");
        Debug.Log(SecondIndex + "Iindex");
        renderer.material.mainTexture = textureArray[SecondIndex];

    }
}
