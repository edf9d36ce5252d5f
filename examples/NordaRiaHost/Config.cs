using System;
using System.Xml;
using NordaRia.ApplicationServices;
using NordaRia.Windows;

namespace NordaRiaHost
{
    /// <summary>
    /// Hands a plug-in a configuration section over the host's XML store, and raises the popup of a
    /// context-menu extension through the host's popup callback (Module1.OnContextMenuPopup).
    /// </summary>
    static class Config
    {
        /// <summary>The plug-in: keeps its settings in a subsection and prints its menu's popup.</summary>
        sealed class SettingsPlugin
        {
            public void Save(IConfigurationSection profile)
            {
                IConfigurationSection section = profile.CreateSubsection("SettingsPlugin");
                section.WriteProperty("GridSize", 25);
                Console.WriteLine("Config: GridSize read back = " + section.ReadProperty("GridSize", 10));
                Console.WriteLine("Config: missing Snap read with default = " + section.ReadProperty("Snap", "off"));
            }

            public ContextMenuExtension Menu()
            {
                ContextMenuExtension menu = new ContextMenuExtension();
                menu.Popup += (sender, e) => Console.WriteLine("Config: Popup received from " + sender.GetType().Name + " (" + e.GetType().Name + ")");
                return menu;
            }
        }

        public static unsafe void Run()
        {
            SettingsPlugin plugin = new SettingsPlugin();
            XmlDocument store = new XmlDocument();
            XmlElement root = (XmlElement)store.AppendChild(store.CreateElement("Profile"));
            plugin.Save(new XmlConfigurationSection(Module1.gcConfigSection(root)));
            Console.WriteLine("Config: host store = " + store.OuterXml);

            ContextMenuExtImpl* impl = (ContextMenuExtImpl*)Module1.odrxAlloc((uint)sizeof(ContextMenuExtImpl));
            Module1.CreateContextMenuExtensionHandle(&impl->extension, plugin.Menu());
            Module1.OnContextMenuPopup(impl);
            Module1.DestroyContextMenuExtensionHandle(&impl->extension);
            Module1.odrxFree(impl);
        }
    }
}
