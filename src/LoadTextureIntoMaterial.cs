/*
 * Puts the assigned sprite on the portrait at start; a mouse release on the object sets an
 * Animator trigger and tweens its local x to -2 over 15 seconds.
 */
using UnityEngine;
using DG.Tweening;

public class LoadTextureIntoMaterial : MonoBehaviour
{
    public Sprite _spriteToSet;
    public SpriteRenderer _portrait;
    public Animator _animator;

    void Start()
    {
        this._portrait.sprite = _spriteToSet;
    }

    void OnMouseUp()
    {
        this._animator.SetTrigger("PrepareForAttack");
        transform.DOLocalMoveX(-2, 15);
    }
}
