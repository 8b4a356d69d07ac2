using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ninject;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Domain.Tool;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Menus;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Encryption;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.EventAggregator.SelfTracking;
using SYDAFEN.Common.Utility.IO.Directory;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Tests.Processor;
using DomainData = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.Tests;

/// <summary>
/// What the programs register in the injector before the classes under test run, and the settings
/// they read, as the tests need them. The injector is static, so each is registered once.
/// </summary>
internal static class ProgramServices
{
    /// <summary>The repository's folder, above the tests' bin folder.</summary>
    public static readonly string Root = FindRoot();

    static string FindRoot()
    {
        var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(root.FullName, "StartupData"))) root = root.Parent;
        return root.FullName;
    }

    /// <summary>The start-up sample site (DEMO 1001, purpose F) as shipped.</summary>
    public static string Sample => File.ReadAllText(Path.Combine(Root, "StartupData", "Sample", "SYDAFEN.Sample.json"));

    /// <summary>
    /// What the build places for a program (BaseStation or Mobile), placed by its own script below root: the exe folder
    /// root/program with its App.config (returned), the data below root/data.
    /// </summary>
    public static string Place(string program, string root)
    {
        var exe = Path.Combine(root, program);
        using (var place = Process.Start(new ProcessStartInfo("python3", $"\"{Root}/StartupData/place_startup_data.py\" {program} \"{exe}\" \"{root}/data\"") { UseShellExecute = false }))
            place.WaitForExit();
        return exe;
    }

    /// <summary>
    /// A data folder of a program's own (appData, given to its config) holding the catalogues, the lookup and the empty
    /// database the build placed, an empty catalogue of sites and the folders the exchanges read; its settings on it.
    /// </summary>
    public static Settings LayData(Config config, string appData)
    {
        var placed = new Settings(new Encryptor(), config).DatabasesDirectory;
        config.AppSettings["AppDataPath"] = appData;
        var settings = new Settings(new Encryptor(), config);
        var databases = Directory.CreateDirectory(Path.Combine(settings.DatabasesDirectory, "Empty")).Parent.FullName;
        foreach (var file in Directory.GetFiles(placed).Where(f => !Path.GetFileName(f).StartsWith("SYDAFEN.Site.") && !f.EndsWith("Metadata.xml")))
            File.Copy(file, Path.Combine(databases, Path.GetFileName(file)));
        File.Copy(Path.Combine(placed, "Empty", "Empty.sdf"), settings.EmptyDomainDatabase);
        EmptyCatalogue(settings.MetadataDatabase);
        foreach (var directory in new[] { settings.GroundCallImportDirectory, settings.JsonStagingDirectory, settings.DownloadZipFileDirectory })
            Directory.CreateDirectory(directory);
        return settings;
    }

    /// <summary>An empty catalogue of sites (the program's Metadata.xml).</summary>
    public static void EmptyCatalogue(string file)
    {
        using var stream = File.Create(file);
        new XmlSerializer(typeof(List<DomainMetadata>)).Serialize(stream, new List<DomainMetadata>());
    }

    /// <summary>A site database of the running program (the one it holds unless named), as the program's own repository reads it.</summary>
    public static DomainRepository SiteDatabase(string file = null) =>
        new DomainRepository(Injector.Resolve<IMapper>(), null, Injector.Resolve<ISettings>(), null, null, null, file ?? Injector.Resolve<IDomainProcessor>().DatabasePaths.Single());

    /// <summary>
    /// A site database (site 4711 of project North, its visit 1 an establishment, with what fill adds) in the running
    /// program's databases folder, made with the ORM as the program's own code makes them.
    /// </summary>
    public static void SaveSite(string name, SitePurpose sitePurpose, Action<DomainData.Site, DomainData.SiteVisit> fill = null)
    {
        var settings = Injector.Resolve<ISettings>();
        var file = Path.Combine(settings.DatabasesDirectory, string.Format(settings.DomainDatabaseNameTemplate, name));
        File.Copy(settings.EmptyDomainDatabase, file);
        using var repository = SiteDatabase(file);
        repository.ValidateRepository();
        var site = new DomainData.Site { SiteIdentifier = 4711, ProjectName = "North", ProjectStatus = "A", EstablishmentYear = 2024, FiscalStartYear = 2024 };
        var visit = new DomainData.SiteVisit { SiteId = site.Id, Number = 1, Purpose = SiteVisitPurpose.Establishment, SitePurpose = sitePurpose, Status = "DRAFT", StartDate = DateTime.Today };
        fill?.Invoke(site, visit);
        site.SiteVisits.Add(visit);
        repository.Save(site);
    }

    /// <summary>
    /// A program's end: the site closed first, as the main window closes it (a window closing with a site open asks to
    /// save it), then its windows, its repositories, its kernel and its data folder.
    /// </summary>
    public static void Close(IKernel kernel, IDisposable program, string folder)
    {
        Injector.Resolve<IGlobal>().SiteVisitId = null;
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        Injector.Resolve<IDomainProcessor>().DisconnectAllRepositories();
        kernel.Dispose();
        program.Dispose();
        try { Directory.Delete(folder, true); } catch (IOException) { }
    }

    /// <summary>
    /// Each item of a home screen's menus (the menu item fields of type home), clicked from a fresh home screen that
    /// showHome shows and gives; the first view that throws fails the test. The trees menu shows only where there are
    /// auxiliary plots: elsewhere the trees button opens the center plot, as its first item does.
    /// </summary>
    public static void OpenEveryViewOfHome(Type home, Func<object> showHome)
    {
        var auxiliaryPlots = Injector.Resolve<IDataGlobal>().SitePurpose.HasAuxiliaryPlots();
        var items = home.GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
            .Where(field => field.FieldType == typeof(ActionMenuItem))
            .Where(field => auxiliaryPlots || !field.Name.StartsWith("_menuItemTrees") || field.Name == "_menuItemTreesIpcPlot");
        foreach (var field in items)
        {
            var item = (MenuItem)field.GetValue(showHome());
            if (!item.Enabled || item.Parent == null)
                continue;
            Exception thrown = null;
            System.Threading.ThreadExceptionEventHandler record = (sender, e) => thrown ??= e.Exception;
            Application.ThreadException += record;
            try
            {
                item.PerformClick();
                Application.DoEvents();
            }
            catch (Exception e)
            {
                thrown ??= e;
            }
            finally
            {
                Application.ThreadException -= record;
            }
            if (thrown != null)
                throw new Exception($"{item.Text} ({field.Name}) throws", thrown);
        }
    }

    /// <summary>A private field of the program's (a form's control, a dialog's state), as the tests read it.</summary>
    public static T Field<T>(object owner, string name) =>
        (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

    /// <summary>
    /// Answers the windows the program shows as a user would, from now until the returned timer is disposed: every
    /// 50 ms each shown, unanswered window of the type named (a message box is Mono's MessageBoxForm) is handed to
    /// answer, one at a time (while an answer runs, no other starts).
    /// </summary>
    public static Timer Answer(string window, Action<Form> answer)
    {
        var answering = false;
        var timer = new Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            if (answering) return;
            answering = true;
            try
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == window && form.Visible && form.DialogResult == DialogResult.None).ToList())
                    answer(form);
            }
            finally
            {
                answering = false;
            }
        };
        timer.Start();
        return timer;
    }

    /// <summary>
    /// A key as the message loop hands it to a control: offered as a command key first, else its key down and the
    /// character it types go to the control itself; then, where asked, the key let go. With no key, the character alone.
    /// </summary>
    public static void Press(Control target, Keys key, char typed = '\0', bool release = false)
    {
        var wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
        var message = Message.Create(target.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
        if (key == Keys.None || target.PreProcessControlMessage(ref message) != PreProcessControlState.MessageProcessed)
        {
            if (key != Keys.None) wndProc.Invoke(target, new object[] { message });
            if (typed != '\0') wndProc.Invoke(target, new object[] { Message.Create(target.Handle, 0x102, (IntPtr)typed, IntPtr.Zero) });
        }
        if (release && !target.IsDisposed) wndProc.Invoke(target, new object[] { Message.Create(target.Handle, 0x101, (IntPtr)key, IntPtr.Zero) });
    }

    /// <summary>The text of a message box the program shows (Mono's MessageBoxForm).</summary>
    public static string MessageText(Form box) =>
        Field<string>(box, "msgbox_text");

    public class Config : IConfigurationManager
    {
        public NameValueCollection AppSettings { get; set; } = new NameValueCollection();
    }

    /// <summary>A program's exe folder, as its settings are read beside the exe.</summary>
    public class ExeFolder : IExecutableDirectoryInfo
    {
        public ExeFolder(string directory) => Directory = directory;
        public string Directory { get; }
        public IEnumerable<string> CurrentFiles => new string[0];
        public System.IO.DirectoryInfo DirectoryInfo => new System.IO.DirectoryInfo(Directory);
        public string Filter => "*";
    }

    private class NoInOut : IInOutCalculator
    {
        public bool? CalculateIsOut(TreeDetailVm tvm) => null;
    }

    /// <summary>What must be registered before the first tracked object is made.</summary>
    public static void RegisterTracking()
    {
        Injector.TryRegister<IGetProxyProvider>(new GetProxyProvider());
        Injector.TryRegister<ISelfTrackingChildrenNames>(new SelfTrackingChildrenNames());
        Injector.TryRegister<IDeleted>(new Deleted(new EventAggregator()));
    }

    /// <summary>
    /// Tracking, and what a tracked tree reads: the site purpose (not ground call, so no site-index
    /// call) and in/out.
    /// </summary>
    public static void RegisterTrackedTree()
    {
        RegisterTracking();
        if (!Locator.Contains(Key(typeof(IDataGlobal))))
            Bind<IDataGlobal>(new DataGlobal(null) { SitePurpose = SitePurpose.B });
        Injector.TryRegister<IInOutCalculator>(new NoInOut());
    }

    /// <summary>Every mapping of the data layer, which the mapper gathers through the injector.</summary>
    public static void RegisterDataMappings()
    {
        foreach (var type in typeof(DomainRepository).Assembly.GetTypes().Where(t => typeof(IMapping).IsAssignableFrom(t) && !t.IsAbstract))
        {
            if (!Injector.CanResolve(typeof(IMapping), type.FullName))
                Injector.Register(typeof(IMapping), Activator.CreateInstance(type, true), type.FullName);
        }
    }

    /// <summary>
    /// What a grid resolves outside its kernel (tracking, a logger, the global: one of no site unless given), and
    /// the kernel that makes its columns with what bind puts in it. Injector.Release&lt;IKernel&gt;() takes it out.
    /// </summary>
    public static void BindGridKernel(Action<StandardKernel> bind, IGlobal global = null)
    {
        RegisterTrackedTree();
        Injector.TryRegister<ILogger>(new Logger("SYDAFEN.Tests", new string[0]));
        Bind<IGlobal>(global ?? new Fake<IGlobal>().Object);
        var kernel = new StandardKernel();
        bind(kernel);
        Bind<IKernel>(kernel);
    }

    /// <summary>Binds service to T, in place of whatever another test bound.</summary>
    public static void Bind<T>(T service)
    {
        if (Forwarder.KeptInStatics.Contains(typeof(T)))
        {
            Forwarder.For(typeof(T)).Target = () => service;
            return;
        }
        Injector.Release<T>();
        Injector.Register<T>(service);
    }

    /// <summary>
    /// The program's own kernel alone answers, as in the program: what other tests put in the injector is
    /// set aside until the returned object is disposed.
    /// </summary>
    public static IDisposable AsProgram(IKernel kernel) => new SetAside(kernel);

    private static IDictionary Locator
    {
        get
        {
            var container = typeof(Injector).GetField("_container", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return (IDictionary)container.GetType().GetField("_locator", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(container);
        }
    }

    private static DependencyKey Key(Type type) => new DependencyKey(type, null);

    /// <summary>
    /// ControlMetadata keeps the two globals in statics from its first use on, for the rest of the run. The
    /// injector holds one forwarder of each instead, which hands every call on to what the running test bound.
    /// </summary>
    private sealed class Forwarder : RealProxy
    {
        public static readonly Type[] KeptInStatics = { typeof(IGlobal), typeof(IDataGlobal) };
        private static readonly Dictionary<Type, Forwarder> _forwarders = new Dictionary<Type, Forwarder>();

        public Func<object> Target;

        private Forwarder(Type type) : base(type) { }

        public static Forwarder For(Type type)
        {
            if (!_forwarders.TryGetValue(type, out var forwarder))
                _forwarders[type] = forwarder = new Forwarder(type);
            Locator[Key(type)] = forwarder.GetTransparentProxy();
            return forwarder;
        }

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            var args = call.Args;
            try
            {
                var result = call.MethodBase.Invoke(Target(), args);
                return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
            }
            catch (TargetInvocationException e)
            {
                return new ReturnMessage(e.InnerException, call);
            }
        }
    }

    private sealed class SetAside : IDisposable
    {
        private readonly List<DictionaryEntry> _saved;
        private readonly Dictionary<Forwarder, Func<object>> _targets = new Dictionary<Forwarder, Func<object>>();

        public SetAside(IKernel kernel)
        {
            _saved = Locator.Keys.Cast<object>().Select(key => new DictionaryEntry(key, Locator[key])).ToList();
            Locator.Clear();
            Injector.Register<IKernel>(kernel);
            // The folder providers keep the settings they first met in a static: the program's are meant.
            typeof(DirectoryInfoProvider).GetField("_settings", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            foreach (var type in Forwarder.KeptInStatics)
            {
                var forwarder = Forwarder.For(type);
                var proxy = forwarder.GetTransparentProxy();
                var previous = _targets[forwarder] = forwarder.Target;
                forwarder.Target = () => kernel.Get(type) is var service && service != proxy ? service : previous?.Invoke();
            }
        }

        public void Dispose()
        {
            Locator.Clear();
            _saved.ForEach(entry => Locator.Add(entry.Key, entry.Value));
            foreach (var target in _targets)
                target.Key.Target = target.Value;
        }
    }
}
