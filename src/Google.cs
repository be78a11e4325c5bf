/// <summary>
/// Declares shared enums and two delegate types: dialog results, banner sizes, purchase outcomes,
/// achievement and leaderboard settings, connection states, gender and nine screen positions.
/// </summary>
public enum AndroidDialogResult {
	YES,NO, RATED, REMIND, DECLINED,CLOSED
};
public delegate void DataEventHandlerFunction(CEvent e);
public delegate void EventHandlerFunction();
public enum FacebookProfileImageSize {large,normal,small,square};
public enum GADBannerSize {
	/// <summary>
	/// Numbering starts at 1, so SMART_BANNER through MEDIUM_RECTANGLE are 2 to 5 and no member is
	/// 0.
	/// </summary>
	BANNER = 1,
	SMART_BANNER,
	FULL_BANNER,
	LEADERBOARD,
	MEDIUM_RECTANGLE
};
public enum GADInAppResolution {
	RESOLUTION_SUCCESS,
	RESOLUTION_FAILURE,
	RESOLUTION_INVALID_PRODUCT,
	RESOLUTION_CANCELLED
}
public enum GPAchievementState{
	STATE_UNLOCKED,
	STATE_REVEALED,
	STATE_HIDDEN
};
public enum GPAchievementType{
	TYPE_STANDARD,
	TYPE_INCREMENTAL
};
/// <summary>
/// The values are explicit and run from TODAY = 0 to ALL_TIME = 2, the reverse of declaration
/// order.
/// </summary>
public enum GPBoardTimeSpan { ALL_TIME = 2, WEEK = 1, TODAY = 0 };
public enum GPCollectionType { GLOBAL, FRIENDS };
public enum GPConnectionState{
	STATE_UNCONFIGURED,
	STATE_DISCONNECTED,
	STATE_CONNECTING,
	STATE_CONNECTED
};

public enum GoogleGenger { Unknown = 2, Male = 1, Female = 0 }
public enum GooglePurchaseState { PURCHASED=0, CANCELED=1 ,REFUNDED=2 }
public enum ScreenPosition {UpperLeft=0,UpperMiddle,UpperRight,Left,Middle,Right,LowerLeft,LowerMiddle,LowerRight}
