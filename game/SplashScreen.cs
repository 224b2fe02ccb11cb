/*
 * Shows a full-screen splash image and then loads build index 1; Start brings up the native
 * spinner for the wait.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class SplashScreen : MonoBehaviour
{
   
    public Texture splashTexture;
    
    // Use this for initialization
    public virtual void Start()
    {
        StartCoroutine(Load());
    }

    public virtual void OnGUI()
    {
        // OnGUI runs at least once per frame, so a fresh five-second call is queued on every pass;
        // the first one queued decides when the scene changes.
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), splashTexture);
        // After 5 seconds build index 1 loads.
        Invoke("LoadMenueScene", 5f);
    }
    public virtual void LoadMenueScene()
    {
        Application.LoadLevel(1);
    }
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
