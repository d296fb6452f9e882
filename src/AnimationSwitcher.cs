/*
 * Toggles a shared animation flag when its sprite is clicked and redraws the button each frame
 * from that state. Other scripts read the static flag, and sprite index 0 shows off while 1 shows
 * on.
 */
using UnityEngine;

public class AnimationSwitcher : MonoBehaviour
{
    
    public static bool isAnimationTornOn = true;

    /// <summary>
    /// Static, so every switcher shows the same state; it indexes the two-entry sprite array.
    /// </summary>
    private static int animationSwitcherSpriteID = 1;

    public Sprite[] animationSwitcherButtoneSprites = new Sprite[2];



    void AnimationSwitch() {

        if (isAnimationTornOn)
        {
            isAnimationTornOn = false;
            animationSwitcherSpriteID = 0;
            print("Animation turn off.");
        }
        else
        {
            isAnimationTornOn = true;
            animationSwitcherSpriteID = 1;
            print("Animation turn on.");
        }

    }

    void OnMouseUpAsButton()
    {
        AnimationSwitch();
    }

    void Update()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = animationSwitcherButtoneSprites[animationSwitcherSpriteID];
    }
}
