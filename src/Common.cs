/*
 * Static helpers for Unity scenes: a depth-first child search by name, sprite creation from a
 * whole texture, attaching click callbacks to buttons, slider ratio math, destroying children,
 * forced memory release, and a frame rate read from saved preferences. The methods share no state
 * apart from the name comparison delegate that SearchChild passes down.
 */
using System;
using UnityEngine;

public static class Common {
    /// <summary>
    /// Exact, case-sensitive ordinal string comparison, used for every level of the search.
    /// </summary>
    private static compareNameMethod bed = delegate(string x, string y)
            {
                return x.Equals(y);
            };
    private delegate bool compareNameMethod(string x, string y);
    public static GameObject SearchChild(GameObject gameObj, string name) {
        return searchChildRoot(gameObj, name, bed);
    }

    /// <summary>
    /// Searches depth first in child order and returns the first match; the root itself is never
    /// compared. Example: if child A holds a grandchild named x and the later child C is also named
    /// x, the grandchild is returned, because A's subtree is searched before C.
    /// </summary>
    private static GameObject searchChildRoot(GameObject gameObj, string name, compareNameMethod compareName) {
        for (int i = 0; i < gameObj.transform.childCount; ++i) {
            Transform child = gameObj.transform.GetChild(i);
            if (compareName(child.name, name)) {
                return child.gameObject;
            }
            if (child.childCount > 0) {
                GameObject gameObj2 = searchChildRoot(child.gameObject, name, compareName);
                if (gameObj2 != null) {
                    return gameObj2;
                }
            }
        }
        return null;
    }

    public static Sprite CreateSprite(Texture2D texture2d) {
        return CreateSprite(texture2d, 1.0f, 0);
    }
    public static Sprite CreateSprite(Texture2D texture2d, float pixelsToUnit, uint extrude) {
        Sprite spr = null;
        if (texture2d != null) {
            // The rect covers the whole texture and the pivot is its bottom-left corner; a null
            // texture yields null.
            spr = Sprite.Create(texture2d, new Rect(0, 0, texture2d.width, texture2d.height), Vector2.zero, pixelsToUnit, extrude, SpriteMeshType.FullRect);
        }
        return spr;
    }

    public static void setButtonClickEvent(GameObject buttonObj, EventDelegate.Callback onClickEvent) {
        if (buttonObj != null) {
            // Both component types take the callback through their onClick list; an object with
            // neither, or a null object, is left untouched.
            ButtonScaleComponent buttonScale = buttonObj.GetComponent<ButtonScaleComponent>();
            if (buttonScale != null) {
                EventDelegate.Add(buttonScale.onClick, onClickEvent);
            } else {
                UIButton button = buttonObj.GetComponent<UIButton>();
                if (button != null) {
                    EventDelegate.Add(button.onClick, onClickEvent);
                }
            }
        }
    }

    public static float CalcUiSliderValue(float nowValue, float startValue, float endValue) {
        float ret = nowValue - startValue;
        if (ret > 0) {
            // Example: now 15, start 10, end 30 gives 5 / 20 = 0.25. A now at or below start
            // returns the plain difference.
            ret = ret / (endValue - startValue);
        }
        return ret;
    }
    public static void DeleteChildObject(GameObject parentObj) {
        int len = parentObj.transform.childCount;
        GameObject obj;
        // Destroy takes effect at the end of the frame, so the children still count in childCount
        // until then.
        for (int i = len - 1; i >= 0; --i) {
            obj = parentObj.transform.GetChild(i).gameObject;
            GameObject.Destroy(obj);
            obj = null;
        }
        obj = null;
    }

    public static void ClearTimeLog() {
    }

 
	public static void StartTimeLog(string name) {
	}

	public static void StopTimeLog(string name) {
	}


	public static void ShowTimeLog() {
	}

	//メモリの解放
	public static void ReleaseMemory()
	{
        Log4u.Log("MonoHeapSize:" + Profiler.GetMonoHeapSize() + " MonoUsedSize:" + Profiler.GetMonoUsedSize(), LogErrorLevel.TIME);
		
		// The second Collect reclaims objects whose finalizers ran during the wait.
		// UnloadUnusedAssets works asynchronously, so the second log may run before it finishes.
		System.GC.Collect();
		System.GC.WaitForPendingFinalizers();
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
		
		Log4u.Log("MonoHeapSize:" + Profiler.GetMonoHeapSize() + " MonoUsedSize:" + Profiler.GetMonoUsedSize(), LogErrorLevel.TIME);
	}

	/// <summary>
	/// The frame rate for a performance slider saved under key: 0 (or unset) gives the program's usual
	/// 30 fps, 1 gives the 60 fps used in battle, values between are in proportion.
	/// </summary>
	public static int GetFpsValue(string key)
	{
		// Mathf.Lerp clamps its factor, so a saved 0.5 gives 45 and anything above 1 gives 60.
		return Mathf.RoundToInt(Mathf.Lerp(30f, 60f, PlayerPrefs.GetFloat(key, 0f)));
	}
}
