/// <summary>
/// Holds a success flag, integer status, status message and receipt string, all publicly writable.
/// </summary>
public class SLReceiptValidationResponse
{
	public bool success;
	public int status;
	public string status_message;
	public string receipt;

	public SLReceiptValidationResponse()
	{
	}
}
