/*
 * Builds the whole client over one DataContext and exposes its parts as read-only properties:
 * storage and settings providers, one CustomHttpClient behind the REST, beta and payment clients,
 * the response handlers, file and comment sync, the realtime connection, the sync service with its
 * triggers, and the account services. Objects are created in dependency order, each from ones made
 * above it, and many are shared. One ContinuousPersister sits under every update object, one
 * realtime connection under the file, comment and realtime syncs, and one SyncProgress goes to
 * file, comment, issuer and resync. Dispose releases a subset of them in a fixed order.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using Akavache;
using Galrevio.Wunderlist.Business;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Business.Facebook;
using Galrevio.Wunderlist.Business.Migration;
using Galrevio.Wunderlist.Business.Payment;
using Galrevio.Wunderlist.Business.Sync;
using Galrevio.Wunderlist.Data.LocalStorage;
using Galrevio.Wunderlist.Data.Payment;
using Galrevio.Wunderlist.Data.Realtime;
using Galrevio.Wunderlist.Data.WunderAPI;
using Pusher;
using TaskFactory = Galrevio.Wunderlist.Business.TaskFactory;

namespace Galrevio.Wunderlist.Example
{
    /// <summary>
    /// Creates the client's classes for one data folder and sets them going: the sync runs on the
    /// network status, the periodic and the update triggers from here on, and the realtime sync
    /// once the user is signed in.
    /// </summary>
    public sealed class App : IDisposable
    {
        /// <summary>
        /// Kept only so Dispose can reach the triggers; callers see them through Triggers.
        /// </summary>
        private readonly UpdateSyncTrigger _updateTrigger;
        private readonly PeriodicalSyncTrigger _periodicalTrigger;
        /// <summary>
        /// Also handed to AvatarDownloadService, and Dispose releases it last.
        /// </summary>
        private readonly FileDownloader _fileDownloader;

        public App(IWunderEnvironment environment, Uri realtimeEndpoint, DataContext data, ISystemInfo systemInfo, IAskForMigration askForMigration)
        {
            Data = data;
            Workspace = new WorkspaceProvider(data);
            Settings = new SettingsProvider(data);
            Storage = new StorageProvider(data);
            // RestClientProvider, BetaClient and PaymentClient all send through this one client,
            // so its AuthToken and Timeout apply to each.
            Http = new CustomHttpClient(systemInfo);
            Clients = new RestClientProvider(Settings, environment, Http, new BetaClient(Http));
            Network = new NetworkStatus(environment);
            Progress = new SyncProgress();

            // Every update object below writes through this one persister over data, and Dispose
            // closes it before Data.
            Persister = new ContinuousPersister(data);
            var userUpdates = new UserUpdates(Persister);
            var settingsUpdates = new UserSettingsUpdates(Persister);
            var listUpdates = new ListUpdates(Persister);
            var taskUpdates = new TaskUpdates(Persister);
            var notificationUpdates = new NotificationUpdates(Persister);
            var commentUpdates = new CommentUpdates(Persister);

            Friends = new FriendFinder(Workspace, Settings);
            Quota = new Quota(Settings, settingsUpdates);
            // One factory serves both the task handler and the Wunderlist1 converter.
            var taskFactory = new TaskFactory();
            // Handlers are shared. listHandler, taskHandler and shareHandler serve both
            // DependencyLoader and SyncRequestIssuer, userHandler also serves login, signup and
            // payment, and settingsHandler also serves login.
            var listHandler = new ListResponseHandler(listUpdates, Workspace);
            var taskHandler = new TaskResponseHandler(taskUpdates, Workspace, Friends, new CommentNotifier(Workspace, notificationUpdates), taskFactory);
            var friendsHandler = new FriendsResponseHandler(Workspace, Settings);
            var shareHandler = new ShareResponseHandler(listUpdates, Workspace, Settings, friendsHandler);
            var userHandler = new UserResponseHandler(userUpdates, Settings);
            var settingsHandler = new SettingsResponseHandler(Settings, settingsUpdates, Workspace);
            var fileHandler = new FileResponseHandler(Workspace);
            UnsyncedItems = new UnsyncedItemsView(Workspace, Settings);

            // This single realtime connection is shared by the file and comment realtime updates
            // and by RealtimeSync. The file and comment updates are each also given
            // Scheduler.Default.
            IRealtime realtime = new PusherRealtime(environment, new WebSocketConnectionFactory(realtimeEndpoint));
            Files = new FileService(data, Workspace, Storage, new FileAttachmentStore(Storage), Clients, Network, fileHandler);
            // FileSync needs Files and CommentSync needs UnsyncedItems, so both are built after
            // them.
            FileSync = new FileSync(new FileRealtimeUpdates(realtime, new FileChangesetCatchUp(Clients, Settings), Scheduler.Default),
                Files, Progress, Clients, Network, fileHandler, Workspace, Settings);
            CommentSync = new CommentSync(new CommentRealtimeUpdates(realtime, new CommentChangesetCatchUp(Clients, Settings), Scheduler.Default),
                Clients, Workspace, Settings, Progress, new CommentResponseHandler(Workspace, commentUpdates, Friends), UnsyncedItems);
            Realtime = new RealtimeSync(realtime, userUpdates, FileSync, CommentSync, Settings, Workspace);
            _fileDownloader = new FileDownloader();
            Avatars = new AvatarDownloadService(data, Clients, _fileDownloader);

            // The Lazy wrappers read FileSync and CommentSync only when first used, not while this
            // line runs.
            var dependencyLoader = new DependencyLoader(Workspace, Clients, Settings, listHandler, taskHandler, shareHandler,
                new Lazy<FileSync>(() => FileSync), new Lazy<ICommentSync>(() => CommentSync));
            var issuer = new SyncRequestIssuer(Clients, Settings, listHandler, taskHandler, shareHandler, new ReminderResponseHandler(Workspace, Settings),
                friendsHandler, new EventResponseHandler(Workspace, notificationUpdates), userHandler, new ServiceResponseHandler(userUpdates, Settings),
                settingsHandler, dependencyLoader, new ExceptionHandler(Settings, userUpdates, Network), Progress, Quota);
            // Sync gets its own migration over data and a SyncWorker wrapping the issuer. The two
            // triggers, Login and Sharing all drive this one SyncService.
            Sync = new SyncService(Settings, Network, UnsyncedItems, new DataMigration(data, new CurrentVersion()),
                new SyncWorker(issuer, new SyncScheduler(), Network));
            _updateTrigger = new UpdateSyncTrigger(Sync);
            _periodicalTrigger = new PeriodicalSyncTrigger(environment, Sync, Clients);
            // Account and Resync get the combined Triggers rather than Sync itself.
            Triggers = new SyncTriggers(_updateTrigger, _periodicalTrigger);

            var prepopulator = new Prepopulator(new PrePopulatedListNamesProvider(), Workspace);
            var migration = new Wunderlist1Migration(new Wunderlist1Converter(Workspace, taskFactory));
            var cleaner = new WorkspaceCleaner(Workspace);
            // The blob cache is made only when its Lazy is first read.
            Login = new LoginService(Clients, data, Storage, new Lazy<IBlobCache>(() => new InMemoryBlobCache()), userHandler, settingsHandler,
                prepopulator, migration, askForMigration, cleaner, Sync);
            Signup = new SignupService(Clients, data, Storage, prepopulator, Settings, userHandler, settingsUpdates, migration, askForMigration, cleaner);
            Account = new AccountUpdateService(Clients, Settings, userUpdates, Signup, Triggers);
            ForgotPassword = new ForgotPasswordService(Clients);
            DeleteAccount = new DeleteAccountService(Clients);
            Newsletter = new NewsletterSubscriptionService(Clients);
            Sharing = new SharingService(Clients, Settings, shareHandler, Workspace, Sync);
            Resync = new ForcedResync(data, Triggers, Network, Progress);
            Facebook = new FacebookService(Clients, Settings, Login, friendsHandler);
            // Payment goes through the same Http as the REST clients.
            Payment = new PaymentService(new PaymentClient(Http, environment), Clients, userHandler);
            Contacts = new ContactsService(data);

            // The realtime sync starts at once for a user signed in before, else at the login or
            // signup that stores the token.
            userUpdates.StartWith(Settings.User).Where(u => !string.IsNullOrEmpty(u.AuthToken)).Take(1).Subscribe(_ => Realtime.Start());
        }

        /// <summary>
        /// Each property is set only in the constructor.
        /// </summary>
        public DataContext Data { get; private set; }
        public WorkspaceProvider Workspace { get; private set; }
        public SettingsProvider Settings { get; private set; }
        public StorageProvider Storage { get; private set; }
        public CustomHttpClient Http { get; private set; }
        public RestClientProvider Clients { get; private set; }
        public NetworkStatus Network { get; private set; }
        public SyncProgress Progress { get; private set; }
        public ContinuousPersister Persister { get; private set; }
        public FriendFinder Friends { get; private set; }
        public Quota Quota { get; private set; }
        public UnsyncedItemsView UnsyncedItems { get; private set; }
        public FileService Files { get; private set; }
        public FileSync FileSync { get; private set; }
        public CommentSync CommentSync { get; private set; }
        public RealtimeSync Realtime { get; private set; }
        public AvatarDownloadService Avatars { get; private set; }
        public SyncService Sync { get; private set; }
        public SyncTriggers Triggers { get; private set; }
        public LoginService Login { get; private set; }
        public SignupService Signup { get; private set; }
        public AccountUpdateService Account { get; private set; }
        public ForgotPasswordService ForgotPassword { get; private set; }
        public DeleteAccountService DeleteAccount { get; private set; }
        public NewsletterSubscriptionService Newsletter { get; private set; }
        public SharingService Sharing { get; private set; }
        public ForcedResync Resync { get; private set; }
        public FacebookService Facebook { get; private set; }
        public PaymentService Payment { get; private set; }
        public ContactsService Contacts { get; private set; }

        /// <summary>
        /// Stops the sync sources first (both triggers and realtime), then Sync, then Persister
        /// before the Data it was built over, and the HTTP clients last. Services not listed here
        /// are not disposed.
        /// </summary>
        public void Dispose()
        {
            _updateTrigger.Dispose();
            _periodicalTrigger.Dispose();
            Realtime.Dispose();
            Sync.Dispose();
            Persister.Dispose();
            Data.Dispose();
            Http.Dispose();
            _fileDownloader.Dispose();
        }
    }
}
