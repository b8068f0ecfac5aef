namespace SplitTheBill
{
	/// <summary>
	/// Marks a page that is the root of the app's navigation.
	/// </summary>
	public interface IRootNavigationPage
	{
	}
}
