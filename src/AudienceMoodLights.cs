/*
 * Turns the first lightsAmount bulbs in the serialized list on or off; an empty list does nothing,
 * and the remaining bulbs keep their state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AudienceMoodLights: MonoBehaviour
{
    [SerializeField] private List<Light> bulbLightSource = new List<Light>();

    public void ChangeLights(int lightsAmount, bool enableLights)
    {
        if(bulbLightSource.Count <= 0)
        {
            return;
        }

        for (int i = 0; i < lightsAmount; i++)
        {
            bulbLightSource[i].enabled = enableLights;
            
        }
    }
}
