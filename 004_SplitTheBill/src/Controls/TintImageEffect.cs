using Xamarin.Forms;

namespace SplitTheBill.Controls
{
	/// <summary>
	/// Tints an image; the platform exports the effect as "STB.TintImageEffect".
	/// </summary>
	public class TintImageEffect : RoutingEffect
	{
		public TintImageEffect() : base("STB." + nameof(TintImageEffect))
		{
		}

		public Color TintColor { get; set; }
	}
}
