using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class SplashScreen : MonoBehaviour
{
   
    public Texture splashTexture;

    public SplashScreen()
    {
    }
    
    // Use this for initialization
    public virtual void Start()
    {
        StartCoroutine(Load());
    }

    public virtual void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), splashTexture);
        // 0.5f * 10f is 5 seconds, after which build index 1 loads.
        Invoke("LoadMenueScene", 0.5f * 10f);
    }
    public virtual void LoadMenueScene()
    {
        Application.LoadLevel(1);
    }
    /// <summary>
    /// Starts the large Android activity indicator and yields once.
    /// </summary>
    public virtual IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0f);
    }
    public virtual void Main()
    {
    }
}
