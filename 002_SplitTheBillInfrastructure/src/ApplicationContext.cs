/*
 * Holds the app-wide singleton that wires the database, the domain services, validation and the
 * platform services together. InitializeDatabase picks the local database file, records whether
 * this is the first launch, and builds the repository context and the services on top of it.
 * Platform services are stored through their own Initialize methods. InitializeLocalizeService
 * reads SettingsService, so it must run after InitializeDatabase or SetDatabaseForTests. The crash
 * logger should be set before queued database work starts, because ActionDispatcher logs failures
 * through it.
 */
using System;
using SplitTheBill.Infrastructure.Database;
using SplitTheBill.Infrastructure.DomainServices;
using SplitTheBill.Infrastructure.Localization;
using SplitTheBill.Infrastructure.Validation;

namespace SplitTheBill.Infrastructure
{
    public class ApplicationContext
    {
        public static readonly ApplicationContext Instance = new ApplicationContext();
        private ICalculatorDatabase _database;
        /// <summary>
        /// Starts at the time the singleton is created, in UTC.
        /// </summary>
        public DateTime LastLanguageChangedTime { get; set; } = DateTime.UtcNow;
        public ICrashLogger CrashLogger { get; private set; }
        public IDatabaseContext DatabaseContext { get; private set; }
        public ICheckService CheckService { get; private set; }
        public IProductService ProductService { get; private set; }
        public IPersonService PersonService { get; private set; }
        public IProductAndPersonPositionService ProductPositionService { get; private set; }
        public IEventService EventService { get; private set; }
        public ISettingsService SettingsService { get; private set; }
        public IDataErrorInfoProvider DataErrorInfoProvider { get; private set; }
        public ILocalizeSettings LocalizeSettings { get; private set; }
        public ISpeechRecognizer SpeechRecognizer { get; private set; }
        public IFeedbackService FeedbackService { get; private set; }
        public IAdSettings AdSettings { get; private set; }
        public IDeviceInfo DeviceInfo { get; private set; }
        public IButtonStateService ButtonStateService { get; private set; }
        public IAlertDialogService AlertDialogService { get; private set; }
        public bool IsFirstLaunch { get; private set; }
        public bool                 IsPausing { get; set; }
        public bool                 IsExternalPageShown { get; set; }

        /// <summary>
        /// Services are created in this order because each constructor takes ones built before it;
        /// for example, CheckService needs ProductService and ProductPositionService.
        /// </summary>
        private void SetDatabase(ICalculatorDatabase database)
        {
            _database               = database;
            DataErrorInfoProvider   = new DataErrorInfoProvider();
            DatabaseContext         = new DatabaseContext(new DatabaseRepositoryItemsFactory(database));
            SettingsService         = new SettingsService(DatabaseContext);
            ProductPositionService  = new ProductAndPersonPositionService(DatabaseContext);
            ProductService          = new ProductService(DatabaseContext, ProductPositionService);
            CheckService            = new CheckService(DatabaseContext, ProductService, ProductPositionService);
            PersonService           = new PersonService(DatabaseContext, CheckService, ProductPositionService);
            EventService            = new EventService(DatabaseContext, CheckService, PersonService);
            // Loads the stored events into their repository collection at once. Invalidate first
            // waits for any queued writes.
            DatabaseContext.EventRepository.Items.Invalidate();
        }

        public static void InitializeLocalizeService(ILocalize localize)
        {
            // The default language is written into the settings before LocalizeSettings is built
            // from those same settings.
            Instance.SettingsService.SetDefaultLanguageIfNeed(localize);
            Instance.LocalizeSettings = new LocalizeSettings(localize, Instance.SettingsService.Settings);
        }

        public static void InitializeDatabase(IFileHelper fileHelper)
        {
            var databasePath = fileHelper.GetLocalFilePath("local.db");
            var databaseExists = fileHelper.Exists(databasePath);
            var database = new CalculatorDatabase(databasePath, databaseExists);
            // No file before opening means first launch. The same flag tells CalculatorDatabase
            // whether the file already exists.
            Instance.IsFirstLaunch = !databaseExists; 
            Instance.SetDatabase(database);
        }

        /// <summary>
        /// Lets tests supply their own database while running the same wiring as
        /// InitializeDatabase.
        /// </summary>
        public void SetDatabaseForTests(ICalculatorDatabase database)
        {
            SetDatabase(database);
        }

        public static void InitializeCrashLogger(ICrashLogger crashLogger)
        {
            Instance.CrashLogger = crashLogger;
        }

        public static void InitializeAdSettings(IAdSettings settings)
        {
            Instance.AdSettings = settings;
        }

        public static void InitializeDeviceInfo(IDeviceInfo deviceInfo)
        {
            Instance.DeviceInfo = deviceInfo;
        }

        public static void InitializeSpeechRecogniser(ISpeechRecognizer recognizer)
        {
            Instance.SpeechRecognizer = recognizer;
        }

        /// <summary>
        /// These Initialize overloads differ only in argument type; each stores one platform
        /// service.
        /// </summary>
        public static void Initialize(IFeedbackService feedbackService)
        {
            Instance.FeedbackService = feedbackService;
        }

        public static void Initialize(IButtonStateService service)
        {
            Instance.ButtonStateService = service;
        }

        public static void Initialize(IAlertDialogService service)
        {
            Instance.AlertDialogService = service;
        }
    }
}
