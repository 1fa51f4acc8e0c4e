namespace BrireFen.WebApi {
  // エラー時のコールバック: エラー種別 (RpcoderError の定数), メッセージ, 遷移先シーン
  public delegate void RpcoderErrorHandler(string errorType, string message, string targetScene);
}
