/*
 * Loops two cubes forever, each moving by (-2, 2, 0) relative to its start and yo-yoing back. One
 * uses the DOMove shortcut and the other a generic getter/setter tween.
 */
using UnityEngine;
using DG.Tweening;


public class Basics : MonoBehaviour
{
    public Transform cubeA;
    public Transform cubeB;


    void Start()
    {
        // Sets safe mode and error-only logging before any tween is created.
        DOTween.Init(recycleAllByDefault: false, useSafeMode: true, logBehaviour: LogBehaviour.ErrorsOnly);

        cubeA.DOMove(new Vector3(-2f, 2f, 0f), 1.0f, false) //DOTweenShortcuts
            .SetRelative()
            .SetLoops(-1, LoopType.Yoyo);

        DOTween.To(() => cubeB.position,
            (Vector3 x) => cubeB.position = x,
            new Vector3(-2f, 2f, 0f), 1.0f)
            .SetRelative()
            .SetLoops(-1, LoopType.Yoyo);
    }
}
