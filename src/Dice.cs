/*
 * Runs the main dice roll, with the same countdown scheme as ArtDice over a separate set of
 * statics. Here three ordering modes, a global sound switch and texture swaps stand in for alpha
 * fading. A click resets totals and pre-draws faces. Each frame, the die whose number matches the
 * countdown picks its face, tweens, plays its own sound and passes the turn down. The static
 * ArtRotationSwitch flag is how both die classes signal ArtRotation to spin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using DG.Tweening;
using Material = UnityEngine.Material;



public class Dice : MonoBehaviour
{
    
    /// <summary>
    /// Texture shown while this die is in the current roll; m_Alpha is shown otherwise.
    /// </summary>
    public Texture m_MainTexture;
    public Texture m_Alpha;
    public Renderer rend;


    /// <summary>
    /// rollResaltArr is a face histogram shared by every Dice instance, indexed from 0 for face 1.
    /// </summary>
    [Header("Глобальные переменные")]

    public static int[] rollResaltArr = new int[1000];

    public static int whichDiceRollNowIterator;
    public static bool sholdWeRoll;
    public static int howManyDiceInThisRoll;
    public static int animationFrames;

    /// <summary>
    /// Selects how AssignTheResult picks faces: 0 draws anew per die, 1 takes pending faces lowest
    /// first, 2 takes them highest first. Any other value leaves vFinalPosition at its previous
    /// value.
    /// </summary>
    public static int isDiceSort = 0;

    /// <summary>
    /// Set on click when isDiceRotate is true and cleared by ArtRotation after it starts its spin;
    /// ArtDice also sets it through the property.
    /// </summary>
    private static bool artRotationSwitch = false;

    public bool isDiceRotate;
    public bool isDiceChangeAlpha;
    public static string whichDiceRollNowName;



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

    public int thisDiceNumber = 1;
    public int howMuchDiceInThisSet= 1;
    public int diceEdgesCount = 6;



    [Header("Правила броска:")]

    public bool isDiceCount = true;



    public static int soundID = 0;



    /// <summary>
    /// Sound.soundSwitcher 1 to 4 picks one of these four clip sets, and a random clip from it is
    /// played.
    /// </summary>
    [Header("Аудио:")]

    public AudioClip[] soundRoll0= new AudioClip[0];
    public AudioClip[] soundRoll1= new AudioClip[0];
    public AudioClip[] soundRoll2= new AudioClip[0];
    public AudioClip[] soundRoll3= new AudioClip[0];







    [Header("Рандомизация визуального положения:")]
    [Range(0, 45f)]
    public float diceRotationFluctuation = 5f;
    [Range(0f, 1f)]
    public float rotateNextDiceAfterNSeconds = 0.001f;
    [Range(0.001f, 2f)]
    public float rotationTime = 1.3f;




    [Header("Масивы поворота и значений:")]

    public int[] diceEdgesResalt = new int[0];
    public Vector3[] diceEdgesVector = new Vector3[0];




    //==================================================================================

    public static bool ArtRotationSwitch
    {
        // Plain static access, so ArtDice and ArtRotation can share the flag without an instance.
        get { return artRotationSwitch; }
        set { artRotationSwitch = value; }
    }

    /// <summary>
    /// Pre-draws one face per die in the roll into rollResaltArr and Statistics. Mode 0 of
    /// AssignTheResult then ignores these faces, so there they only feed Statistics.
    /// </summary>
    void Roll()
    {
        for (int i = thisDiceNumber; i > 0; i--)
        {
            int iRollResalt = Random.Range(0, diceEdgesVector.Length);


            //Anly
            Statistics.rolls[iRollResalt]++;
            Statistics.summ += (iRollResalt + 1);
            Statistics.rollsNumber++;

            rollResaltArr[iRollResalt]++;
        }


        if (Main.debagFlag == true)
            
        {
            print("Нажатие на: " + gameObject.name);
        }


        if (Main.debagFlag == true)
        {
            print("Значения: " + rollResaltArr);
        }

    }


    /// <summary>
    /// Picks this die's face according to isDiceSort and, if isDiceCount is set, adds it to
    /// RollResaltText. The method returns the face only in mode 0; otherwise it returns 0.
    /// </summary>
    int AssignTheResult()
    {
        bool noFaceTakenYet = true;
        int iResult=0;



        // Mode 0 wipes all 1000 histogram entries on every die, so every die is independent of the
        // others and of Roll.
        if (isDiceSort == 0) //Кидаем все кости по очереди (при каждом проходе все переменные обновляем)
        {

            for (int i = 0; i < rollResaltArr.Length; i++)
            {
                rollResaltArr[i] = 0; //Обнуляю каждый раз, для кидания костей по очереди
            }

            // Index 0 to Length-1; face value is iResult+1.
            iResult = Random.Range(0, diceEdgesVector.Length);
            vFinalPosition = diceEdgesVector[iResult];

            rollResaltArr[iResult] = 0;

            if (isDiceCount)

            {

                RollResaltText.summ += (iResult + 1);
                RollResaltText.count[iResult]++;

            }
        }



        // Example: histogram [2,0,1,…] gives three dice faces 1, 1 and 3 in that order.
        if (isDiceSort == 1) //Кидаем все кости по очереди (в порядке сложности)
        {
            for (int i = 0; i < diceEdgesVector.Length; i++)

            {

                // noFaceTakenYet keeps later faces from also being consumed in this call.
                if (rollResaltArr[i] > 0 && noFaceTakenYet)
                {
                    rollResaltArr[i]--;
                    vFinalPosition = diceEdgesVector[i];
                    noFaceTakenYet = false;

                    if (isDiceCount)

                    {

                        RollResaltText.summ += (i + 1);
                        RollResaltText.count[i]++;

                    }

                }

            }
        }




        // Scans the faces from the last down to 0, so the highest pending face goes first.
        if (isDiceSort == 2) //Кидаем все кости по очереди (в обратном порядке сложности)
        {
            for (int i = diceEdgesVector.Length - 1; i >= 0; i--)

            {

                if (rollResaltArr[i] > 0 && noFaceTakenYet)
                {
                    rollResaltArr[i]--;
                    vFinalPosition = diceEdgesVector[i];
                    noFaceTakenYet = false;

                    if (isDiceCount)

                    {

                        RollResaltText.summ += (i+1);
                        RollResaltText.count[i]++;

                    }

                }
            }
        }
        // Update ignores this value.
        return iResult;
    }







    /// <summary>
    /// Plays a random clip from the set chosen by Sound.soundSwitcher. An empty set or switcher 0
    /// stays silent, and the object needs an AudioSource.
    /// </summary>
    void RollSound()
    {

        if (Sound.soundSwitcher == 0)
        {
            if (Main.debagFlag == true)
            {
                print("Тишина");
            }
        }

        if (Sound.soundSwitcher == 1)
        {
            if (Main.debagFlag == true)
            {
                print("Звук1");
            }

            if (soundRoll0.Length > 0)
            {
                gameObject.GetComponent<AudioSource>().clip = soundRoll0[Random.Range(0, soundRoll0.Length)];
                gameObject.GetComponent<AudioSource>().Play();
            }
        }

        if (Sound.soundSwitcher == 2)
        {
            if (Main.debagFlag == true)
            {
                print("Звук2");
            }
            if (soundRoll1.Length > 0)
            {
                gameObject.GetComponent<AudioSource>().clip = soundRoll1[Random.Range(0, soundRoll1.Length)];
                gameObject.GetComponent<AudioSource>().Play();
            }
        }

        if (Sound.soundSwitcher == 3)
        {
            if (Main.debagFlag == true)
            {
                print("Звук3");
            }

            if (soundRoll2.Length > 0)
            {
                gameObject.GetComponent<AudioSource>().clip = soundRoll2[Random.Range(0, soundRoll2.Length)];
                gameObject.GetComponent<AudioSource>().Play();
            }

        }

        if (Sound.soundSwitcher == 4)
        {
            if (Main.debagFlag == true)
            {
                print("Звук4");
            }

            if (soundRoll3.Length > 0)
            {
                gameObject.GetComponent<AudioSource>().clip = soundRoll3[Random.Range(0, soundRoll3.Length)];
                gameObject.GetComponent<AudioSource>().Play();
            }

        }


        

    }










    /// <summary>
    /// Two chained rotations: a random spin over a quarter of rotationTime, then the landed face
    /// over half of it. The default of 1.3 s gives 0.325 s and then 0.65 s.
    /// </summary>
    void RollAnimation()

    {
        Sequence diceRoll = DOTween.Sequence();

        diceRoll.Append(transform.DOLocalRotate(


            new Vector3


            (Random.Range(0, 360),

            Random.Range(0, 360),

            Random.Range(0, 360)),



            rotationTime * 1 / 4,RotateMode.FastBeyond360)); 



        // Appended, so it runs only after the random spin.
        diceRoll.Append(transform.DOLocalRotate(vFinalPosition, rotationTime * 2 / 4, RotateMode.FastBeyond360));

        

        
    }





    /// <summary>
    /// Offsets each axis of the target by a float in ±diceRotationFluctuation degrees.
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
    /// Delays the hand-off to the next die by rotateNextDiceAfterNSeconds.
    /// </summary>
    IEnumerator RollNextAfterNSec()

    {

        // Cleared so this die doesn't start again while the countdown still equals its number.
        sholdWeRoll = false;
        yield return new WaitForSeconds(rotateNextDiceAfterNSeconds);
        whichDiceRollNowIterator -= 1;
        sholdWeRoll = true;
    }




    /// <summary>
    /// Only SetAlphaTo uses the material's alpha; Update swaps textures instead.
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
        // Six-sided dice take the shared Settings.d6Vectors, overriding the Inspector array.
        if (diceEdgesCount == 6)
        {
            diceEdgesVector = Settings.d6Vectors;
        }

        // Points gravity along +Z for the whole scene.
        Physics.gravity = new Vector3(0f, 0f, 1f);

        rend = GetComponent<Renderer>();
        rend.enabled = true;


        
    }




    /// <summary>
    /// Accepts a click only when the countdown is exactly 0, i.e. the previous roll has finished.
    /// </summary>
    void OnMouseUpAsButton()

    {

        if (whichDiceRollNowIterator == 0)
        {

            // Resets flags and counters in other components for the new roll; their effect lies
            // outside this class.
            RollResaltText.soldWeQuotes = true;

            for (int i = 0; i < rollResaltArr.Length; i++)
            {
                rollResaltArr[i] = 0;
            }

            RollResaltText.summ = 0;
            ChangeFrameRate.time = 180;
            if (whichDiceRollNowIterator <= 0)

            {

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



                // The clicked die's number starts the countdown, so it animates first and dice N…1
                // follow.
                whichDiceRollNowIterator = thisDiceNumber;

                howManyDiceInThisRoll = thisDiceNumber;
                whichDiceRollNowName = thisDiceName;

                // Roll fills the histogram that modes 1 and 2 consume, so it must run before
                // sholdWeRoll opens the countdown.
                Roll();

                sholdWeRoll = true;

                if (isDiceRotate)
                {
                    ArtRotationSwitch = true;
                }
            }
            
        }
    }




    //Update is called once per frame
    void Update()

    {
        // Reapplied every frame by every Dice instance.
        Application.targetFrameRate = 60;



        // Example: clicking die 2 of set "d" shows m_MainTexture on dice 1 and 2 and m_Alpha on
        // die 3.
        if (isDiceChangeAlpha)

        {
            if (howManyDiceInThisRoll >= thisDiceNumber && thisDiceName == whichDiceRollNowName)
            {

                rend.material.SetTexture("_MainTex", m_MainTexture);

            }
            else
            {
                rend.material.SetTexture("_MainTex", m_Alpha);
            }
        }








        // Only the die whose number equals the countdown, in the named set and while sholdWeRoll
        // is set, acts this frame.
        if (whichDiceRollNowIterator == thisDiceNumber && whichDiceRollNowName == thisDiceName && sholdWeRoll)
        {



            if (Main.debagFlag == true)
            {
                print("Start!!!");
            }

            // AssignTheResult sets vFinalPosition, AddRundomRotation jitters it, and RollAnimation
            // tweens to it, so this order is required.
            AssignTheResult();
            AddRundomRotation();
            RollAnimation();
            // Sound plays once per die as it starts, not once per click.
            RollSound();


            // A zero delay decrements directly, so the next die starts next frame.
            if (rotateNextDiceAfterNSeconds != 0)
            {

                StartCoroutine(RollNextAfterNSec());

            }
            else

            {

                whichDiceRollNowIterator -= 1;

            }

        }

    }

}
