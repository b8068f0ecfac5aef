/*
 * Loads the first stored settings row when constructed. SetDefaultLanguageIfNeed creates and
 * stores a row from the current culture only when none was found.
 */
using System.Linq;
using SplitTheBill.Domain;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure.Database;
using SplitTheBill.Infrastructure.Localization;

namespace SplitTheBill.Infrastructure.DomainServices
{
   internal class SettingsService : ISettingsService
   {
      private readonly IDatabaseContext _databaseContext;

      public ISettings Settings { get; private set; }

      public SettingsService( IDatabaseContext databaseContext )
      {
         _databaseContext = databaseContext;
         _databaseContext.SettingsRepository.Items.Invalidate();
         Settings = _databaseContext.SettingsRepository.Items.FirstOrDefault();
      }

      public void SetDefaultLanguageIfNeed( ILocalize localize )
      {
         // An existing row keeps its stored language untouched.
         if ( Settings != null )
            return;

         Settings = new Settings
         {
            Language = localize.GetCurrentCultureInfo().Name
         };

         _databaseContext.SettingsRepository.Items.Add( Settings );
      }
   }
}
