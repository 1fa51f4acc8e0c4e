/*
 * A player cast component with no visuals. Rounds, face loading and info-view updates finish after
 * one frame, and taps are ignored. HP updates and attack notifications pass straight to the model
 * and to AttackedDelegate.
 */
using UnityEngine;
using System.Collections;
using BrireFen.AssetBundleSystem;
using BrireFen.WebApi;

public class DummyCastComponent : PlayerCastComponent
{
    public override IEnumerator RoundAction()
    {
        // Clearing IsActEnd and setting it again after one frame lets anything waiting on it see
        // the round complete.
        IsActEnd = false;
        yield return null;
        IsActEnd = true;
    }

    public override IEnumerator InitFaces()
    {
        yield return null;
    }

    public override void UpdateHPInfo()
    {
        MyCast.UpdateHPInfo();
    }

    public override void UpdateTempHP(int tempHP)
    {
        MyCast.UpdateTempHP(tempHP);
    }

    public override IEnumerator UpdateInfoViews() {
        yield return null;
    }

    public void SetAttacker(Vector2 pos) { }
    public override void TapDown() { }
    public override void TapUp() { }
    public override void OnAttacked(CastModel.AddValue tempValue)
    {
        AttackedDelegate();
    }
}
