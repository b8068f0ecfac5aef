using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Controls
{
	/// <summary>
	/// An image of the app's resources, given by its path.
	/// </summary>
	[ContentProperty(nameof(Key))]
	public class ImageBindingExtension : IMarkupExtension<ImageSource>
	{
		public string Key { get; set; }

		public ImageSource ProvideValue(IServiceProvider serviceProvider)
		{
			return ImageSource.FromFile(Key);
		}

		object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
		{
			return ProvideValue(serviceProvider);
		}
	}
}
