using UnityEngine;

public class Gamemanager : MonoBehaviour
{

    public dfProgressBar healthBar;
    public dfTextureSprite heartSprite;
    public static bool guienabled = true;
    public static bool gunEnabled=true;

    // Use this for initialization
    void Start()
    {
        // The health is static and outlives scene loads, so each scene starts it at 100 again.
        AS_BulletHiter.health = 100.0f;
	}

    // Update is called once per frame
    void Update()
    {
        // Copied every frame, so the bar follows health set anywhere else.
        healthBar.Value = AS_BulletHiter.health;
        Debug.Log(healthBar.Value);
    }
}
