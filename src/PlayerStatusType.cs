/// <summary>
/// A player stays Alive until Kill or Won sets any other value, once.
/// </summary>
public enum PlayerStatusType
{
	Alive,
	Won,
	Dead_PlayerQuit,
	Dead_UserTerminated,
	Dead_Background,
	Dead_EdgeHit,
	Dead_TrailHit,
	Dead_HeadHit,
	Dead_BaseGone,
}
