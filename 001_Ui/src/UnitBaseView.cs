/*
 * Scene behaviour for one unit base that links it to the entity world and animates its ready
 * state. On Awake it creates a game entity holding its BaseIndex, a reference to itself and its
 * GameObject. It then records the starting pose, starts the looping link tween, resets to not
 * ready, and hides itself until a system reactivates it. SetReady switches between a
 * raise-and-turn sequence and a delayed return sequence, killing any sequence still running so
 * only one moves the transform.
 */
using System;
using Assets.Scripts.Extensions;
using DG.Tweening;
using Game.Base;
using UnityEngine;

public class UnitBaseView : MonoBehaviour
{
    [SerializeField] private int _number;
    [SerializeField] private bool _holdsEnemy;

    public ParticleSystem ReadyIndicator;
    public ParticleSystem LinkIndicator;

    private Vector3 _initialRotation;
    private Vector3 _initialPosition;
    private const float MovementTime = 0.5f;

    private Sequence _currentAnimationSequence;
    private bool _shouldShowLink = true;

    public void Awake()
    {
        Contexts contexts = ApplicationContext.Get().GetApplicationComponent().GetContexts();
        GameEntity entity = contexts.game.CreateEntity();
        // The serialized number and enemy flag form the key that RenderPositionInBaseSystem uses
        // to find this base through the UnitBase index.
        entity.AddUnitBase(BaseIndex.Get(_number, _holdsEnemy));
        entity.AddUnitBaseView(this);
        entity.AddView(gameObject);
        // The pose is captured in world space before any tween runs, and both sequences move
        // relative to it.
        _initialRotation = transform.eulerAngles;
        _initialPosition = transform.position;
        StartPowerUpLinkAnimation();
        SetReady(false);
        gameObject.SetActive(false);
    }

    private void StartPowerUpLinkAnimation()
    {
        if (LinkIndicator == null) return;

        LinkIndicator.transform.localPosition = new Vector3(0f, -2f, -5f);
        // SetLoops(-1) repeats forever, replaying the move from the offset back to the local
        // origin.
        LinkIndicator.transform.DOLocalMove(Vector3.zero, MovementTime).SetLoops(-1);
    }

    public void SetReady(bool ready)
    {
        // With no ReadyIndicator assigned, SetReady does nothing at all, including the link
        // visibility changes.
        if (ReadyIndicator == null) return;

        if (ready)
        {
            PlayAnimation(AnimateReady);
        }
        else
        {
            PlayAnimation(AnimateReset);
        }
    }

    private void PlayAnimation(Func<Sequence> animationAction)
    {
        // A killed sequence leaves the transform mid-move, and the next sequence starts from that
        // point.
        if (_currentAnimationSequence != null)
            _currentAnimationSequence.Kill();

        _currentAnimationSequence = animationAction();
    }

    private Sequence AnimateReady()
    {
        ReadyIndicator.Play();

        return MoveToReadyPosition();
    }

    private Sequence MoveToReadyPosition()
    {
        Sequence sequence = DOTween.Sequence();
        Vector3 movementTarget = _initialPosition + transform.up;
        sequence.Append(transform.DOMove(movementTarget, MovementTime));
        sequence.Append(transform.DORotate(_initialRotation + new Vector3(0f, 180f, 0f), MovementTime));
        // The link appears only after both moves finish. If SetReady(false) interrupts first, the
        // link stays hidden.
        sequence.AppendCallback(ShowPowerUpLink);

        return sequence;
    }

    private void ShowPowerUpLink()
    {
        ShowPowerUpLink(true);
    }

    public void ShowPowerUpLink(bool show)
    {
        if (LinkIndicator == null) return;

        LinkIndicator.gameObject.SetActive(show);
    }

    private Sequence AnimateReset()
    {
        ReadyIndicator.Stop();
        HidePowerUpLink();

        return MoveToInitialPosition();
    }

    private void HidePowerUpLink()
    {
        ShowPowerUpLink(false);
    }

    private Sequence MoveToInitialPosition()
    {
        Sequence sequence = DOTween.Sequence();
        // The link is hidden at once, but the return motion waits one second before starting.
        sequence.SetDelay(1f);
        sequence.Append(transform.DORotate(_initialRotation, MovementTime));
        sequence.Append(transform.DOMove(_initialPosition, MovementTime));

        return sequence;
    }
}
