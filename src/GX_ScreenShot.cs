/*
 * Captures the screen either straight to a file, or into a new texture read from the bottom-left w
 * by h pixels of the current render target.
 */
using UnityEngine;

public class GX_ScreenShot
{
	/**
	 * 截取畫面
	 */
	public static void saveCaptcha (string sPath)
	{
		// 畫面截圖
		ScreenCapture.CaptureScreenshot (sPath);
	}
	/**
	 * 截取圖片
	 */
	public static Texture2D createTexture2D(int w, int h) {
		// 截圖
		// 畫布
		var tex = new Texture2D(w, h);
		// 讀取螢幕畫素
		tex.ReadPixels (new Rect (0, 0, w, h), 0, 0);
		tex.Apply ();
		return tex;
	}
}
