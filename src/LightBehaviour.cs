/*
 * Shows a lamp's state through its material. Start and Update pick the Unlit, Lit or Flicker
 * material for myState. While the lamp is in Flicker, Update alternates between the flicker and
 * unlit materials at random intervals of up to half a second.
 */
using UnityEngine;

public class LightBehaviour : MonoBehaviour
{
    public LightState myState;
    LightState Previous;
    public Material UnlitMat;
    public Material LitMat;
    public Material FlickerMat;

    float time;
    float timer;

    /// <summary>
    /// Holds the material applied at the next flicker tick. It starts as FlickerMat, so the first
    /// tick reapplies the material already shown, and the first visible change comes one interval
    /// later.
    /// </summary>
    Material nextFlicker;
    // Start is called before the first frame update
    void Start()
    {
        Previous=myState;
        if(myState == LightState.Unlit)
            GetComponent<MeshRenderer>().material = UnlitMat;
        if(myState == LightState.Lit)
            GetComponent<MeshRenderer>().material = LitMat;
        if(myState == LightState.Flicker){
            GetComponent<MeshRenderer>().material = FlickerMat;
            timer = Random.Range(0f, 0.5f);
            time = 0;
        }

        nextFlicker = FlickerMat;
     }

    // Update is called once per frame
    void Update()
    {
        // Entering Flicker here keeps the old time and timer, so when both are still zero the
        // first tick comes at once.
        if(myState != Previous)
        {
            Previous=myState;
            if (myState == LightState.Unlit)
                GetComponent<MeshRenderer>().material = UnlitMat;
            if (myState == LightState.Lit)
                GetComponent<MeshRenderer>().material = LitMat;
            if (myState == LightState.Flicker)
                GetComponent<MeshRenderer>().material = FlickerMat;
        }
        if (myState == LightState.Flicker)
        {
            if (time < timer)
                time += Time.deltaTime;
            else
            {
                GetComponent<MeshRenderer>().material = nextFlicker;
                if (nextFlicker == FlickerMat)
                    nextFlicker = UnlitMat;
                else
                    nextFlicker = FlickerMat;
                time = 0;
                timer = Random.Range(0f, 0.5f);    
            }
        }
    }
}
