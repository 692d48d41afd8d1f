/*
 * Shows the remaining ammunition for three weapon types as text labels and fill bars. Start
 * records the starting counts from GlobalGameState. SetBulletCount later refreshes one weapon's
 * label and bar, with the bar filled by the current count divided by that starting count.
 */
using UnityEngine;

public class LeaveBullets : MonoBehaviour {

    public UILabel bulletLabel;
    public UILabel missileLabel;
    public UILabel guidedMissileLabel;
    
    public UISprite bulletSprite;
    public UISprite missileSprite;
    public UISprite guidedMissleSprite;

    private int initBulletNum;
    private int initMissileNum;
    private int initguidedMissileNum;
    

	// Use this for initialization
	void Start () {

        bulletLabel.text = GlobalGameState.c_bulletCount.ToString();
        missileLabel.text = GlobalGameState.c_missileCount.ToString();
        guidedMissileLabel.text = GlobalGameState.c_guideMissileCount.ToString();

        // These starting counts are the divisors for the fill ratio, so Start must run before
        // SetBulletCount; a starting count of zero yields infinity or NaN.
        initBulletNum = GlobalGameState.c_bulletCount;
        initMissileNum = GlobalGameState.c_missileCount;
        initguidedMissileNum = GlobalGameState.c_guideMissileCount;

	
	}

    /// <summary>
    /// current picks the weapon: 1 bullets, 2 missiles, 3 guided missiles; other values change
    /// nothing. count is never read; values come from GlobalGameState.
    /// </summary>
    public void SetBulletCount(int current, int count)
    {
        switch (current)
        { 
            case 1:
                bulletLabel.text = GlobalGameState.c_bulletCount.ToString();
                // Example: 15 bullets left from 30 at start gives fillAmount 0.5.
                bulletSprite.fillAmount = (float)GlobalGameState.c_bulletCount / initBulletNum;                
            break;
        
            case 2:
                missileLabel.text = GlobalGameState.c_missileCount.ToString();
               missileSprite.fillAmount = (float)GlobalGameState.c_missileCount / initMissileNum;
            break;

            case 3:
               guidedMissileLabel.text = GlobalGameState.c_guideMissileCount.ToString();
               guidedMissleSprite.fillAmount = (float)GlobalGameState.c_guideMissileCount / initguidedMissileNum;
            break;
        }
        
    }

	// Update is called once per frame
	void Update () {
	
	}
}
