namespace SplitTheBill.Carousel.Checks
{
	/// <summary>
	/// A view shown over its page until it is closed.
	/// </summary>
	public interface IPopup
	{
		void Close();
	}
}
