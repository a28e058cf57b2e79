/*
 * Shifts each background layer against the camera's horizontal motion, scaled by the layer's
 * depth, to give a parallax effect.
 */
using UnityEngine;

public class Parallaxing : MonoBehaviour {

    public Transform[] backgrounds; //paralaxni background
    public float smoothing = 1f;
    private float[] parallaxScales;
    private Transform cam;
    private Vector3 prevCamPos; 

    void Awake()
    {
        cam = Camera.main.transform;
    }
    void Start()
    {
        prevCamPos = cam.position;

        parallaxScales = new float[backgrounds.Length];

        for (int i = 0; i < backgrounds.Length; i++)
        {
            // The scale is the negated z, so a layer at z = -5 is pushed 5 units opposite to each
            // unit the camera moves; a positive z reverses the direction.
            parallaxScales[i] = backgrounds[i].position.z * -1; 
        }
    }
	// Update is called once per frame
	void Update () {
		for(int i = 0; i < backgrounds.Length; i++)
        {
            float parallax = (prevCamPos.x - cam.position.x) * parallaxScales[i];  

            float backgroundTargetPosX = backgrounds[i].position.x + parallax;

            Vector3 backgroundTargetPos = new Vector3(backgroundTargetPosX, backgrounds[i].position.y, backgrounds[i].position.z); 

            // The target is rebuilt from the current position each frame, so only
            // smoothing*deltaTime of the offset is applied; at 60 fps with smoothing 1 that is
            // about 1/60.
            backgrounds[i].position = Vector3.Lerp(backgrounds[i].position, backgroundTargetPos, smoothing * Time.deltaTime); 


        }
        prevCamPos = cam.position;
    }
}
