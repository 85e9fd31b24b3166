namespace com.norriria.gameworks
{
    /// <summary>
    /// Events are keyed by int, so TGlobalEvents values must stay fixed once in use.
    /// </summary>
    public delegate void OnEvent(int key, params object[] param);

    /// <summary>
    /// App and game state events use the 1000 range and purchase events use the 6000 range; add new
    /// events inside their range.
    /// </summary>
    public enum TGlobalEvents
    {
        PAUSE_GAME = 1000,          // 게임 일시 정지
        LIVE_GAME = 1001,           // 게임 시작
        APP_ISBACKGROUND = 1002,    // 유니티의 OnApplicationPause는 백그라운드와 포그라운드가 호출되므로 백그라운드만 체크 필요
        APP_ISFOCUS = 1003,         // 유니티의 OnApplicationFocus 상태를 체크
        UI_LOCALIZE = 1004,         // UI 언어 내역 전부 바뀜

        RECORD_PURCHASE_REQUEST = 6000,   // 구매하기 시작
        RECORD_PURCHASE_PURCHASE_SUCCESS = 6001, // 구매 성공
        RECORD_PURCHASE_PURCHASE_FAIL = 6002, // 구매 실패
        RECORD_PURCHASE_PURCHASE_SUCCESSONLY= 6003, // 구매 성공만
    }
}
