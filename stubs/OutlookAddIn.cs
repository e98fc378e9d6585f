// Stand-in for Outlook's add-in runtime (Microsoft.Office.Tools.Outlook) and for Outlook's start:
// the program a user starts. It loads the add-in from the path it is given, as Outlook loads an
// add-in, creates ThisAddIn, and opens a new mail's window with the add-in's ribbons on it.
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools.Outlook
{
    using Outlook = global::Microsoft.Office.Interop.Outlook;

    public class Factory
    {
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();

        public RibbonFactory GetRibbonFactory()
        {
            return ribbonFactory;
        }
    }

    public interface IFormRegion { }

    public abstract class FormRegionCollectionBase
    {
        protected FormRegionCollectionBase(IList<IFormRegion> list) { }
    }

    public abstract class OutlookAddInBase
    {
        private readonly IServiceProvider serviceProvider;

        protected OutlookAddInBase(Factory factory, IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        protected internal virtual void Initialize() { }

        protected T GetHostItem<T>(Type type, string primaryCookie)
        {
            return (T)serviceProvider.GetService(type);
        }

        /// <summary>This Outlook shows no form regions.</summary>
        public IList<IFormRegion> GetFormRegions()
        {
            return new List<IFormRegion>();
        }
    }

    /// <summary>The stand-in Outlook's start.</summary>
    public static class Host
    {
        private static readonly Factory factory = new Factory();
        private static Outlook.Application application;
        private static Assembly addIn;

        /// <summary>Loads the add-in at addInPath and creates its ThisAddIn, once a process.</summary>
        public static void LoadAddIn(string addInPath)
        {
            application = new Outlook.Application();
            addIn = Assembly.LoadFrom(addInPath);
            ServiceContainer services = new ServiceContainer();
            services.AddService(typeof(Outlook.Application), application);
            Type addInType = addIn.GetTypes().Single(type => typeof(OutlookAddInBase).IsAssignableFrom(type));
            OutlookAddInBase thisAddIn = (OutlookAddInBase)Activator.CreateInstance(addInType, factory, services);
            thisAddIn.Initialize();
        }

        /// <summary>Opens a new mail's window, creates the add-in's ribbons for it and raises their Load.</summary>
        public static Form OpenNewMail()
        {
            Outlook.Inspector inspector = application.OpenInspector(new Outlook.MailItem());
            foreach (Type ribbonType in addIn.GetTypes().Where(type => typeof(RibbonBase).IsAssignableFrom(type)))
            {
                RibbonBase ribbon = (RibbonBase)Activator.CreateInstance(ribbonType);
                ribbon.Context = inspector;
                foreach (RibbonTab tab in ribbon.Tabs)
                {
                    inspector.Ribbon.TabPages.Add((TabPage)tab.Control);
                }
                ribbon.OnLoad();
            }
            inspector.Window.Show();
            return inspector.Window;
        }

        [STAThread]
        private static void Main(string[] args)
        {
            LoadAddIn(args[0]);
            System.Windows.Forms.Application.Run(OpenNewMail());
        }
    }
}
