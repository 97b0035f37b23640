using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Open/close animation of a popup: grows it in from 0.9 to full size when shown, shrinks it away
/// before closing.
/// </summary>
public class AnimationUiEffect
{
    private readonly Transform root;

    public AnimationUiEffect(Transform root)
    {
        this.root = root;
    }

    public void ShowUi()
    {
        ShowUiCustom(root);
    }

    public void ShowUiCustom(Transform target)
    {
        target.gameObject.SetActive(true);
        Sequence sequence = DOTween.Sequence();
        sequence.Append(target.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.2f));
        sequence.Append(target.DOScale(Vector3.one, 0.1f));
        sequence.Play();
    }

    public void CloseUi(Action onClosed)
    {
        root.DOScale(Vector3.zero, 0.2f).OnComplete(() => onClosed?.Invoke());
    }
}
