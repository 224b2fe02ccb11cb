/*
 * Draws a texture at half opacity, centered on a target's screen position, while the first child
 * is named gb1 and turretraycast.autotex is 1.
 */
using System;
using UnityEngine;

[Serializable]
public class TextureOnObjects : MonoBehaviour
{
    public Texture tex;
    public Transform target;
    public Color ColorMult;

    public TextureOnObjects()
    {
        ColorMult = Color.white;
    }

    public virtual void OnGUI()
    {
        Vector3 screenPoint = default(Vector3);
        Rect position = default(Rect);
        // GetChild(0) requires this object to have at least one child.
        if (transform.GetChild(0).gameObject.name == "gb1" && turretraycast.autotex == 1)
        {
            print("in here");
            GUI.color = new Color(this.ColorMult.r, this.ColorMult.g, this.ColorMult.b, 0.5f);
            screenPoint =  Camera.main.WorldToScreenPoint(this.target.position);
            // Screen points count y from the bottom and GUI counts it from the top, so with a
            // height of 720 a point at y 100 is drawn at y 620.
            screenPoint.y = Screen.height - screenPoint.y;
            position = new Rect(screenPoint.x - (this.tex.width / 2), screenPoint.y - (this.tex.height / 2), this.tex.width, this.tex.height);
            GUI.DrawTexture(position, tex);
        }
        else
        {
            GUI.DrawTexture(position, this.tex);
        }
     }

    public virtual void Main()
    {
    }
 }
