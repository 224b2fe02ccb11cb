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

    /// <summary>
    /// Draws tex centred on the target's screen position at half alpha, only while the first child
    /// is named "gb1" and turretraycast.autotex is 1.
    /// </summary>
    public virtual void OnGUI()
    {
        Vector3 vector2 = default(Vector3);
        Rect position = default(Rect);
        if (transform.GetChild(0).gameObject.name == "gb1" && turretraycast.autotex == 1)
        {
            print("in here");
            GUI.color = new Color(this.ColorMult.r, this.ColorMult.g, this.ColorMult.b, 0.5f);
            vector2 =  Camera.main.WorldToScreenPoint(this.target.position);
            // Screen points count y from the bottom, GUI from the top. Example: height 1080 and y
            // 200 give 880.
            vector2.y = Screen.height - vector2.y;
            position = new Rect(vector2.x - (this.tex.width / 2), vector2.y - (this.tex.height / 2), this.tex.width, this.tex.height);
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
