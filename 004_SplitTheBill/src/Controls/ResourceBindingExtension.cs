using System;
using SplitTheBill.ViewModels.PCL;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Controls
{
	/// <summary>
	/// Binds to a localized text by its key, so the text follows a language change.
	/// </summary>
	[ContentProperty(nameof(Key))]
	public class ResourceBindingExtension : IMarkupExtension<BindingBase>
	{
		public string Key { get; set; }

		public BindingBase ProvideValue(IServiceProvider serviceProvider)
		{
			return new Binding($"[{Key}]", BindingMode.OneWay, source: ResourcesViewModel.Instance);
		}

		object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
		{
			return ProvideValue(serviceProvider);
		}
	}
}
