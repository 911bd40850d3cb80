/*
 * Swaps a set of scene objects to other materials one second after start. Start sets change and
 * launches the LightOff coroutine. After the wait, if change is still true, it copies the
 * properties of the assigned materials onto each target's own renderer material and shows the txt
 * renderer. Head is recoloured only when cnt is exactly 1.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MaterialSwapper : MonoBehaviour
{
    public Material matW;

    public Material goal_B;

    public Material matB;

    public Material trailMat;

    public Material goalTxt;

    public Material goalCross;

    public bool change;

    public GameObject WDmesh;

    public GameObject WDscf;

    public GameObject trail;

    public GameObject PlaneMap;

    public GameObject PlaneMap2;

    public GameObject txt;

    public GameObject GoalG;

    public GameObject Head;

    public int cnt;

    public virtual IEnumerator LightOff()
    {
        yield return new WaitForSeconds(1f);
        if (this.change)
        {
            // Copying properties into renderer.material changes this object's material instance,
            // so the source materials stay unchanged.
            this.WDmesh.renderer.material.CopyPropertiesFromMaterial(this.matW);
            this.WDscf.renderer.material.CopyPropertiesFromMaterial(this.matW);
            this.trail.renderer.material.CopyPropertiesFromMaterial(this.trailMat);
            this.PlaneMap.renderer.material.CopyPropertiesFromMaterial(this.matB);
            this.PlaneMap2.renderer.material.CopyPropertiesFromMaterial(this.matB);
            this.txt.renderer.enabled = true;
            this.GoalG.renderer.material.CopyPropertiesFromMaterial(goal_B);
            if (this.cnt == 1)
            {
                this.Head.renderer.material.CopyPropertiesFromMaterial(this.matW);
            }
        }
    }

    public virtual void Start()
    {
        this.change = true;
        StartCoroutine(LightOff());
    }

    public virtual void Main()
    {
    }
}
