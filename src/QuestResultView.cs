/*
 * Animates the quest-result experience bar and level label. Init looks up the bar and label, and
 * any part it cannot find stays null, so the matching setters do nothing. AnimateExpGauge fills
 * the bar once for each level gained, plays the level-up sound and effect, and increments the
 * label. It then moves the bar to the final experience position. SetShowResultSkipFlag can be
 * called while the animation runs; the loops check the flag on each step and cut their waits
 * short.
 */
using BrireFen.Sound;
using System.Collections;
using UnityEngine;

public class QuestResultView : ArcMonoBehaviour {
    // レベルアップ効果音
    const string LevelUpSoundName = "miku_voice_008";

    // 経験値バー
    UISlider expUISlider;

    // LV数値ラベル
    UILabel levelValueLabel;

    // リザルト演出スキップフラグ
    bool isShowResultSkip;

    public void Init() {
        // LVラベル取得
        GameObject childObj = null;

        GameObject expBarObj = gameObject.SearchChild("ExpBar");
        if (expBarObj != null) {
            // 経験値バー取得
            expUISlider = expBarObj.GetComponent<UISlider>();
        }

        GameObject lvOnExpBarObj = gameObject.SearchChild("LvOnExpBar");
        if (lvOnExpBarObj != null) {
            childObj = lvOnExpBarObj.SearchChild("Value");
            if (childObj != null) {
                levelValueLabel = childObj.GetComponent<UILabel>();
            }
        }

        // The skip flag is reset here so that a new result animation plays in full.
        isShowResultSkip = false;
    }

    /// <summary>
    /// LV内容設定
    /// </summary>
    /// <param name="level"></param>
    public void SetLevelValue(int level) {
        if (levelValueLabel != null) {
            levelValueLabel.text = level.ToString();
        }
    }

    /// <summary>
    /// LVを１上げる
    /// </summary>
    public void StepLevelValue() {
        if (levelValueLabel != null) {
            int oldValue = -1;
            // The label's own text is the current level. If it does not parse as an integer, the
            // level stays unchanged.
            if (int.TryParse(levelValueLabel.text, out oldValue)) {
                levelValueLabel.text = (oldValue + 1).ToString();
            }
        }
    }

    /// <summary>
    /// 経験値バー内容設定
    /// </summary>
    /// <param name="exp"></param>
    /// <param name="beginExp"></param>
    /// <param name="endExp"></param>
    public void SetExpBarValue(float exp, float beginExp, float endExp) {
        if (expUISlider != null) {
            expUISlider.value = Common.CalcUiSliderValue(exp, beginExp, endExp);
        }
    }
    /// <summary>
    /// リザルト演出スキップフラグ設定
    /// </summary>
    /// <param name="flag"></param>
    public void SetShowResultSkipFlag(bool flag) {
        isShowResultSkip = flag;
    }

    /// <summary>
    /// If the bar is missing, the error is logged and nothing is animated, so the level label also
    /// stays unchanged.
    /// </summary>
    public IEnumerator AnimateExpGauge(int levelUpCount, GameObject levelUpEffectObj, float afterExp,
                                       float afterBeginExp, float afterEndExp) {
        if (expUISlider == null) {
            Log4u.Log("QuestResult: EXPバーがnullです。", LogErrorLevel.ERROR);
            // 処理無し
            yield break;
        }

        // レベルアップが行われる回数分繰り返す
        for (int i = 0; i < levelUpCount; i++) {
            // レベルアップするまで経験値バーを伸ばす
            while (!isShowResultSkip && expUISlider.value < 1.0f) {
                // At 0.05 per step with 0.01 s waits, an empty bar needs 20 steps to reach 1.0.
                expUISlider.value += 0.05f;
                yield return new WaitForSeconds(0.01f);
            }

            // スキップされていない場合
            if (!isShowResultSkip) {
                // レベルアップ効果音
                SingletonMonoBehaviour<SoundPlayer>.Instance.SePlay(LevelUpSoundName);

                // レベルアップ演出
                if (levelUpEffectObj != null) {
                    // 演出完了まで待機
                    levelUpEffectObj.SetActive(true);
                    float waitTime = 1.4f;
                    float startTime = Time.realtimeSinceStartup;
                    // The effect's wait uses real time, so it lasts 1.4 s even if game time is
                    // scaled, and it ends early when skip is set.
                    while (!isShowResultSkip && (Time.realtimeSinceStartup - startTime) < waitTime) {
                        yield return null;
                    }
                    levelUpEffectObj.SetActive(false);
                } 
            }

            // LV数値を書き換え
            StepLevelValue();
            // 数値を書き換えて間をとる
            yield return new WaitForSeconds(0.5f);

            // スキップはここまで
            // レベルアップを一度記録した後は、次のレベルアップのために、バーを最小長に戻す
            expUISlider.value = 0.0f;
        }

        float afterExpStepMinLengthValue = 0.05f;

        // 加算後の経験値が進める値より少ない場合、加算後の値でバーを終わらせる
        float endValue = Common.CalcUiSliderValue(afterExp, afterBeginExp, afterEndExp);
        // If the final value is 0 or less, the bar stays where the loop above left it, which is 0
        // after any level-up.
        if (endValue > 0.0f)
        {
            // 進める値の最小幅を経験値バーに適応
            float expStepValue = afterExpStepMinLengthValue;
            // leftValue is worked out once, from the bar's position before this fill. For example,
            // from 0 to an end value of 0.12 the steps are 0.05 and 0.05, leaving 0.02, and the
            // last step sets the bar to exactly 0.12.
            float leftValue = endValue - expUISlider.value;

            while (!isShowResultSkip && expUISlider.value < endValue)
            {
                // Near the end the step is the remainder, and the last step sets the bar to
                // endValue; the assignment after the loop also sets it when skipping.
                expStepValue = (leftValue >= afterExpStepMinLengthValue) ? afterExpStepMinLengthValue :
                    leftValue;
                leftValue -= expStepValue;
                expUISlider.value = (leftValue <= 0.0f) ? endValue : expUISlider.value + expStepValue;
                yield return new WaitForSeconds(0.01f);
            }
            expUISlider.value = endValue;
        }
    }
}
