/*
 * Copies the window light position and the lamp's position and forward axis into each listed
 * material's shader properties once, at Start; later movement is not pushed because Update is
 * empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShaderGlobals : MonoBehaviour
{
    public List<Material> materials;
    public Transform windowLightPos;
    public Light lamp;

    private void SetMainWindowLight()
    {
        foreach (Material mat in materials)
        {
            mat.SetVector("_WindowPos", windowLightPos.position);
        }
    }

    private void SetLampLight()
    {
        foreach (Material mat in materials)
        {
            mat.SetVector("_LampPos", lamp.transform.position);
            // The Vector3 becomes a Vector4 with w set to 0.
            mat.SetVector("_LampDir", lamp.transform.forward);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        SetMainWindowLight();
        SetLampLight();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
