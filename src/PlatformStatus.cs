/// <summary>
/// Platform operation statuses numbered implicitly from Success as 0; each later member names an
/// operation's failure, cancellation or submitted order.
/// </summary>
public enum PlatformStatus
{
	Success,
	InitFail,
	LoginFail,
	PayFail,
	PayCancel,
	PaySubmitOrder,
	LoginCancel,
	SessionInvalid,
	RequestOrderFail,
	RequestOrderCancel,
	LogoutFail,
	DestroyFail,
	
	SwitchAccountFail,
	SwitchAccountCancel,
	
	RegisterGuestAccountFail,
	RegisterGuestAccountCancel,
}
