/*
 * Fades the screen by playing the ToBlack or ToTransparent state on this object's Animator.
 */
using UnityEngine;

public class ToBlackFade : Singleton<ToBlackFade>
{
    private Animator _animator;

    protected override void Awake()
    {
        base.Awake();
        _animator = GetComponent<Animator>();
    }

    public void ToBlack()
    {
        _animator.Play("ToBlack");
    }

    public void ToTransparent()
    {
        _animator.Play("ToTransparent");
    }
}
