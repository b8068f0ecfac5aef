/*
 * Forwards every member to one of two language-specific builders created for the same event. It
 * picks the Russian builder when the current culture's language is Russian and the English one
 * otherwise. The choice is remade whenever the localize settings raise Updated. Values such as
 * product name, quantity, price and share settings set on the previous builder are not copied to
 * the new one. Dispose unsubscribes and disposes both inner builders.
 */
using System.Collections.Generic;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure.Extensions;
using SplitTheBill.Infrastructure.Localization;

namespace SplitTheBill.Infrastructure.Speech
{
    public class SpeechCommandBuilder : ISpeechCommandBuilder
    {
        private readonly ILocalizeSettings _localizeSettings;
        private readonly ISpeechCommandBuilder _russianSpeechCommandBuilder;
        private readonly ISpeechCommandBuilder _englishSpeechCommandBuilder;
        private ISpeechCommandBuilder _speechCommandBuilder;

        /// <summary>
        /// Both builders are created up front and kept, so switching language only swaps which
        /// reference _speechCommandBuilder holds.
        /// </summary>
        public SpeechCommandBuilder( ILocalizeSettings localizeSettings, IEvent @event )
        {
            _localizeSettings = localizeSettings;
            _russianSpeechCommandBuilder = new RussianSpeechCommandBuilder( @event );
            _englishSpeechCommandBuilder = new EnglishSpeechCommandBuilder( @event );

            // The handler stays attached until Dispose, and the first builder is chosen right away
            // so members work before any update.
            _localizeSettings.Updated += OnLocalizeSettingsChanged;
            SelectSpeechCommandBuilder();
        }

        public string ProductName
        {
            get => _speechCommandBuilder.ProductName;
            set => _speechCommandBuilder.ProductName = value;
        }

        public double Quantity
        {
            get => _speechCommandBuilder.Quantity;
            set => _speechCommandBuilder.Quantity = value;
        }

        public double ProductPrice
        {
            get => _speechCommandBuilder.ProductPrice;
            set => _speechCommandBuilder.ProductPrice = value;
        }

        /// <summary>
        /// Read-only here; the value comes from whichever builder is currently selected.
        /// </summary>
        public double TotalSum => _speechCommandBuilder.TotalSum;

        public ShareType ShareType
        {
            get => _speechCommandBuilder.ShareType;
            set => _speechCommandBuilder.ShareType = value;
        }

        public List<IPerson> SharePersons
        {
            get => _speechCommandBuilder.SharePersons;
            set => _speechCommandBuilder.SharePersons = value;
        }

        public string ConvertedText => _speechCommandBuilder.ConvertedText;

        /// <summary>
        /// The selected builder parses the command. Its results are then read back through the
        /// forwarding properties, such as ConvertedText.
        /// </summary>
        public void TryBuild( string command )
        {
            _speechCommandBuilder.TryBuild( command );
        }

        private void OnLocalizeSettingsChanged( IUpdatable obj )
        {
            SelectSpeechCommandBuilder();
        }

        /// <summary>
        /// For example, ru-RU selects the Russian builder, while en-US or de-DE select the English
        /// one.
        /// </summary>
        private void SelectSpeechCommandBuilder()
        {
            _speechCommandBuilder = _localizeSettings.CurrentCulture.IsRussian() ? _russianSpeechCommandBuilder : _englishSpeechCommandBuilder;
        }

        public void Dispose()
        {
            _localizeSettings.Updated -= OnLocalizeSettingsChanged;
            _russianSpeechCommandBuilder.Dispose();
            _englishSpeechCommandBuilder.Dispose();
        }
    }
}
