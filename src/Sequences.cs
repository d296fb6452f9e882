/*
 * Moves the target up to y=2 while rotating it to (0,135,0), then squashes its Y scale. A relative
 * +4 X move spans the whole sequence, which yo-yos four times.
 */
using UnityEngine;
using DG.Tweening;


public class Sequences : MonoBehaviour
{
    public Transform target;

    private void Start()
    {
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(target.DOMoveY(2, 1, false));
        mySequence.Join(target.DORotate(new Vector3(0, 135, 0), 1));
        mySequence.Append(target.DOScaleY(0.2f, 1));
        mySequence.Insert(0,
            target.DOMoveX(4, mySequence.Duration())
            .SetRelative()
            );
        mySequence.SetLoops(4, LoopType.Yoyo);
    }
}
