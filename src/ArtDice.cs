/*
 * Lets the player click a die to roll a numbered set of dice, with the dice sharing one roll
 * through static fields. A click resets the shared totals and plays a sound. Roll then draws every
 * die of the set at once into the face histogram artRollResaltArr and Statistics. Each frame,
 * every instance's Update checks whether the shared countdown equals its own number and its name
 * matches. If so, it takes a face, jitters it, starts its tween and counts the iterator down, so
 * the dice animate from the highest number to 1. Update also fades dice in or out of the current
 * roll.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using DG.Tweening;



public class ArtDice : MonoBehaviour
{
    
    /// <summary>
    /// Start replaces any Inspector value with this object's own Renderer, which SetAlphaTo then
    /// tints.
    /// </summary>
    public Renderer rend;


    public static bool artRotationSwitch = false;


    /// <summary>
    /// artRollResaltArr is indexed by face (0 = face 1) and holds how many dice still show that
    /// face. It is static, so every ArtDice shares it, and faces must number at most 100.
    /// </summary>
    [Header("Глобальные переменные")]

    public static int[] artRollResaltArr = new int[100];

    /// <summary>
    /// Counts down from the clicked die's number. The die whose thisDiceNumber equals it animates
    /// next; at 0 or below a new click is accepted.
    /// </summary>
    public static int artWhichDiceRollNowIterator;
    /// <summary>
    /// Gates Update so that only one die starts per step; RollNextAfterNSec clears it during its
    /// delay.
    /// </summary>
    public static bool artSholdWeRoll;
    /// <summary>
    /// The clicked die's number, i.e. how many dice of the named set are in the roll; Update uses
    /// it to pick the in-roll alpha.
    /// </summary>
    public static int artHowManyDiceInThisRoll;
    public static int artAnimationFrames;

    public bool isDiceRotate;
    public bool isDiceChangeAlpha;
    public bool isDiceSort;
    /// <summary>
    /// Name of the set being rolled; dice of other sets ignore the countdown.
    /// </summary>
    public static string artWhichDiceRollNowName;



    /// <summary>
    /// Target local Euler angles of the landed face, set by AssignTheResult and jittered by
    /// AddRundomRotation before RollAnimation reads it.
    /// </summary>
    private Vector3 vFinalPosition;
    public bool isAnimationEnds;

    public int sholdChangeMaterial;

    public int soundSetID;










    [Header("Визуальные:")]

    [Range(0f, 1f)]
    public float alphaWhenNotInRoll = 0.8f;
    [Range(0f, 1f)]
    public float alphaWhenInRoll = 1f;




    [Header("Основное:")]

    public string thisDiceName = "d";

    /// <summary>
    /// Position of this die within its set, from 1 up; clicking die N rolls dice N down to 1.
    /// </summary>
    public int thisDiceNumber = 1;
    public int howMuchDiceInThisSet = 1;
    public int diceEdgesCount = 6;




    [Header("Правила броска:")]

    public bool isDiceCount = true;




    [Header("Аудио:")]


    public AudioClip[] soundRoll= new AudioClip[0];




    [Header("Рандомизация визуального положения:")]
    [Range(0, 45f)]
    public float diceRotationFluctuation= 5f;
    [Range(0f, 1f)]
    public float rotateNextDiceAfterNSeconds= 0.001f;
    [Range(0.001f, 2f)]
    public float rotationTime= 1.3f;




    [Header("Масивы поворота и значений:")]

    public int[] diceEdgesResalt = new int[0];
    /// <summary>
    /// One Euler rotation per face, indexed like artRollResaltArr; its length is the number of
    /// faces drawn from.
    /// </summary>
    public Vector3[] diceEdgesVector = new Vector3[0];


    /// <summary>
    /// Draws thisDiceNumber random faces up front. Example with 3 dice drawing indices 0, 4 and 4:
    /// artRollResaltArr[0]=1 and [4]=2, and Statistics.summ grows by 1+5+5=11.
    /// </summary>
    void Roll()
    {
        for (int i = thisDiceNumber; i > 0; i--)
        {
            // The integer Random.Range excludes its upper bound, giving indices 0 to Length-1.
            int iRollResalt = Random.Range(0, diceEdgesVector.Length);

            //Anly
            Statistics.rolls[iRollResalt]++;
            Statistics.summ += (iRollResalt + 1);
            Statistics.rollsNumber++;

            //Low
            artRollResaltArr[iRollResalt]++;
        }


        if (Main.debagFlag == true)

        {
            print("Нажатие на: " + gameObject.name);
        }


        if (Main.debagFlag == true)
        {
            print("Значения: " + artRollResaltArr);
        }

    }




    /// <summary>
    /// Chooses the face this die lands on and adds it to RollResaltText. In the sorted branch
    /// iResult stays 0.
    /// </summary>
    int AssignTheResult()
    {
        bool noFaceTakenYet = true;
        int iResult=0;

        // Sorted: each die takes the lowest pending face from the histogram Roll filled. With
        // [1,0,0,0,2,…], the dice show faces 1, 5 and 5 in turn.
        if (isDiceSort == true)

        {
            for (int i = 0; i < diceEdgesVector.Length; i++)
            {

                // noFaceTakenYet limits each call to the first pending face found.
                if (artRollResaltArr[i] > 0 && noFaceTakenYet)
                {
                    // Removing the face from the histogram keeps the next die from taking it
                    // again.
                    artRollResaltArr[i]--;
                    vFinalPosition = diceEdgesVector[i];
                    noFaceTakenYet = false;
                    RollResaltText.summ += (i + 1);
                    if (isDiceCount)

                    {
                        RollResaltText.count[i]++;
                    }

                }

            }
        }

        else

        {
            // Unsorted: picks a fresh face and adds it to the histogram instead of consuming one.
            iResult = Random.Range(0, diceEdgesVector.Length);
            artRollResaltArr[iResult] += 1;
            vFinalPosition = diceEdgesVector[iResult];
            RollResaltText.summ += (iResult + 1);
            if (isDiceCount)

            {
                RollResaltText.count[iResult]++;

            }

        }
        return iResult;
    }







    /// <summary>
    /// soundSetID must be a valid index into soundRoll, and the object needs an AudioSource.
    /// </summary>
    public void RollSound()
    {
        gameObject.GetComponent<AudioSource>().clip = soundRoll[soundSetID];
        gameObject.GetComponent<AudioSource>().Play();
    }










    /// <summary>
    /// Spins to a random orientation over a quarter of rotationTime, then settles on vFinalPosition
    /// over half. With 1.3 s that is 0.325 s plus 0.65 s.
    /// </summary>
    void RollAnimation()

    {

        Sequence diceRoll = DOTween.Sequence();

        // FastBeyond360 makes the tween turn the full angle rather than the shortest way.
        diceRoll.Append(transform.DOLocalRotate(


            new Vector3


            (Random.Range(0, 360),

            Random.Range(0, 360),

            Random.Range(0, 360)),



            rotationTime * 1 / 4, RotateMode.FastBeyond360));


        // Appended, so it starts only after the random spin ends.
        diceRoll.Append(transform.DOLocalRotate(vFinalPosition, rotationTime * 2 / 4, RotateMode.FastBeyond360));

        
    }




    /// <summary>
    /// Tilts the target by up to ±diceRotationFluctuation degrees on each axis, so dice showing the
    /// same face don't line up exactly; with 5 the tilt is at most 5° per axis.
    /// </summary>
    void AddRundomRotation()

    {

        Vector3 absoluteChange = new Vector3(
            Random.Range(diceRotationFluctuation * -1, diceRotationFluctuation),
            Random.Range(diceRotationFluctuation * -1, diceRotationFluctuation),
            Random.Range(diceRotationFluctuation * -1, diceRotationFluctuation));
        vFinalPosition = vFinalPosition + absoluteChange;

    }




    /// <summary>
    /// Passes the turn to the next die after rotateNextDiceAfterNSeconds.
    /// </summary>
    IEnumerator RollNextAfterNSec()

    {
        // Without clearing the flag, this die would match again every frame of the wait, because
        // the iterator still equals its number.
        artSholdWeRoll = false;
        yield return new WaitForSeconds(rotateNextDiceAfterNSeconds);
        // Lowering the iterator hands the turn to the die numbered one less.
        artWhichDiceRollNowIterator -= 1;
        artSholdWeRoll = true;
    }




    /// <summary>
    /// Reading rend.material gives this renderer its own material instance in Unity, so the alpha
    /// change doesn't spread to other dice using the same asset.
    /// </summary>
    void SetAlphaTo(float alpha)
    {
        Color color = rend.material.color;
        color.a = alpha;
        rend.material.color = color;
    }




    // Start is called before the first frame update
    void Start()
    {
        // Six-sided dice share the face rotations from Settings.d6Vectors and ignore the Inspector
        // array.
        if (diceEdgesCount == 6)
        {
            diceEdgesVector = Settings.d6Vectors;
        }

        // Each instance clears the shared histogram on start.
        for (int i = artRollResaltArr.Length - 1; i >= 0; i--)
        {
            artRollResaltArr[i] = 0;
        }


        // Points gravity along +Z for the whole scene.
        Physics.gravity = new Vector3(0f, 0f, 1f);

        rend = GetComponent<Renderer>();
        rend.enabled = true;



    }




    /// <summary>
    /// Starts a roll of this die and every lower-numbered die of its set, but only once the
    /// previous roll's countdown has run out.
    /// </summary>
    void OnMouseUpAsButton()
    {
        if (artWhichDiceRollNowIterator <= 0)

        {


            //встановлення ФПС в 60 при кожному натисканні
            Main.frameRateIterator = 60;




            RollResaltText.summ = 0;
            
            for (int i = 0; i < artRollResaltArr.Length; i++)
            {
                artRollResaltArr[i] = 0;
            }

            if (Main.debagFlag == true)
            {
                print("Нажатие на: " + gameObject.name);
            }

            for (int i = 0; i < RollResaltText.count.Length; i++)
            {
                RollResaltText.count[i] = 0;


                if (Main.debagFlag == true)
                {
                    print("forech" + i);
                }
            }




            // Setting the countdown to this die's number makes this die animate first in Update.
            artWhichDiceRollNowIterator = thisDiceNumber;

            artHowManyDiceInThisRoll = thisDiceNumber;
            artWhichDiceRollNowName = thisDiceName;

            RollSound();

            // Roll must run before artSholdWeRoll is raised, because the sorted branch of
            // AssignTheResult reads the histogram it fills.
            Roll();

            artSholdWeRoll = true;

            // ArtRotation reads this shared flag and spins its own object once.
            if (isDiceRotate)
            {
                Dice.ArtRotationSwitch = true;
            }
             
        }
    }




    /// <summary>
    /// Every instance runs this each frame; the shared statics decide which one acts.
    /// </summary>
    private void Update()
    {
        if (isDiceChangeAlpha)

        {
            // Example: clicking die 2 of a set of 3 named "d" gives dice 1 and 2 alphaWhenInRoll
            // and die 3 alphaWhenNotInRoll.
            if (artHowManyDiceInThisRoll >= thisDiceNumber && thisDiceName == artWhichDiceRollNowName)
            {
                SetAlphaTo(alphaWhenInRoll);
            }
            else
            {
                SetAlphaTo(alphaWhenNotInRoll);
            }
        }








        // This test is true for one die at a time, the one whose number equals the countdown.
        if (artWhichDiceRollNowIterator == thisDiceNumber && artWhichDiceRollNowName == thisDiceName && artSholdWeRoll)
        {



            if (Main.debagFlag == true)
            {
                print("Start!!!");
            }

            // Order matters: AssignTheResult sets vFinalPosition, AddRundomRotation jitters it,
            // and RollAnimation reads it.
            AssignTheResult();
            AddRundomRotation();
            RollAnimation();



            // With a zero delay the countdown drops at once, and the next die starts on the next
            // frame.
            if (rotateNextDiceAfterNSeconds != 0)
            {
                StartCoroutine(RollNextAfterNSec());
            }
            else

            {
                artWhichDiceRollNowIterator -= 1;
            }

        }

    }

}
