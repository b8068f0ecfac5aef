/*
 * Creates a new array of five voice-command help pages. Each page pairs the same localized
 * instruction with an example phrase and the result it produces. Every call returns fresh view
 * model instances, so the tutorial and the help list each get their own set.
 */
using SplitTheBill.LocalizedStrings;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
	public static class VoiceCommandHelpItemViewModelCommandsFactory
	{
		public static IVoiceCommandHelpItemViewModel[] CreateCommands()
		{
			// The tutorial shows these pages in array order, and the last entry is the page whose
			// button reads OK.
			return new IVoiceCommandHelpItemViewModel[]
				{
					new VoiceCommandHelpItemViewModel(Resource.HoldTheRecordButtonAndSayTheCommand, Resource.PizzaForTen, Resource.ProductPizzaWithPrice10WillBeAdded),
					new VoiceCommandHelpItemViewModel(Resource.HoldTheRecordButtonAndSayTheCommand, Resource.ThreePizzaFor2Dot50Each, Resource.ProductPizzaWillBeAddedWithQuantity3AndPriceOf2Dot50Each),
					new VoiceCommandHelpItemViewModel(Resource.HoldTheRecordButtonAndSayTheCommand, Resource.TwoPizzaFor20, Resource.ProductPizzaWithPrice10AndQuantity2WillBeAdded),
					new VoiceCommandHelpItemViewModel(Resource.HoldTheRecordButtonAndSayTheCommand, Resource.JuiceFor3ForAlex, Resource.ProductJuiceWithPriceOf3WillBeAddedOnlyForAlex),
					new VoiceCommandHelpItemViewModel(Resource.HoldTheRecordButtonAndSayTheCommand, Resource.JuiceFor10ExceptJohnAndBob, Resource.ProductJuiceWillBeAddedWithPrice10ExceptJohnAndbob),
				};
		}
	}
}
