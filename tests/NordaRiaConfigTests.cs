/*
 * Exercises the XML-backed configuration section and the context-menu extension handles without a
 * running host. Each section test builds a fresh in-memory document holding a single Profile
 * element and wraps it through Module1.gcConfigSection. It then checks both the read API and the
 * raw child count of that element, so the tests pin down how properties and subsections are
 * stored. The popup test allocates a native extension block, binds a managed ContextMenuExtension
 * into its slot and calls the host callback directly.
 */
using System;
using System.Xml;
using NordaRia.ApplicationServices;
using NordaRia.Windows;
using Xunit;

namespace Tests
{
    public unsafe class NordaRiaConfigTests
    {
        /// <summary>
        /// root is handed out so a test can count the child nodes the section writes into it.
        /// </summary>
        static IConfigurationSection NewSection(out XmlElement root)
        {
            XmlDocument store = new XmlDocument();
            root = (XmlElement)store.AppendChild(store.CreateElement("Profile"));
            return new XmlConfigurationSection(Module1.gcConfigSection(root));
        }

        [Fact]
        public void PropertiesReadBackAsWrittenAndAbsentOnesGiveTheDefault()
        {
            IConfigurationSection section = NewSection(out XmlElement root);
            section.WriteProperty("Size", 25);
            // Writing the same name again replaces the value rather than adding a node, which the
            // count of four below relies on: five writes, four names.
            section.WriteProperty("Size", 30);
            section.WriteProperty("Scale", 1.5);
            section.WriteProperty("Name", "grid");
            // A null value is still stored: it reads back as null rather than as the default, and
            // it counts as one of the four nodes.
            section.WriteProperty("Nothing", null);
            Assert.Equal(30, section.ReadProperty("Size", 10));
            Assert.Equal(1.5, section.ReadProperty("Scale", 0.0));
            Assert.Equal("grid", section.ReadProperty("Name", "none"));
            Assert.Null(section.ReadProperty("Nothing", "none"));
            Assert.Equal("off", section.ReadProperty("Snap", "off"));
            // With no entry the default itself comes back, even when that default is null.
            Assert.Null(section.ReadProperty("Snap", null));
            Assert.Equal(4, root.ChildNodes.Count);
            Assert.True(section.Contains("Size"));
            section.Delete("Size");
            // Deleting a name that is already gone must pass without an exception.
            section.Delete("Size");
            Assert.False(section.Contains("Size"));
            Assert.Equal(10, section.ReadProperty("Size", 10));
        }

        [Fact]
        public void SubsectionsAreCreatedOpenedAndDeletedApartFromProperties()
        {
            IConfigurationSection section = NewSection(out XmlElement root);
            section.CreateSubsection("Palette").WriteProperty("Dock", "left");
            // CreateSubsection on an existing name opens it rather than replacing it, since the
            // Dock written above survives.
            Assert.Equal("left", section.CreateSubsection("Palette").ReadProperty("Dock", null));
            Assert.True(section.ContainsSubsection("Palette"));
            // Subsections and properties are kept apart: Palette is a subsection but not a
            // property.
            Assert.False(section.Contains("Palette"));
            section.OpenSubsection("Palette").CreateSubsection("Inner").WriteProperty("Open", true);
            Assert.Equal(true, section.OpenSubsection("Palette").OpenSubsection("Inner").ReadProperty("Open", false));
            Assert.Null(section.OpenSubsection("Missing"));
            Assert.False(section.ContainsSubsection("Missing"));
            // A property named Palette is written beside the subsection of that name.
            // DeleteSubsection must remove only the subsection and leave this property, the one
            // node left in root.
            section.WriteProperty("Palette", 1);
            section.DeleteSubsection("Palette");
            Assert.False(section.ContainsSubsection("Palette"));
            Assert.Null(section.OpenSubsection("Palette"));
            Assert.Equal(1, section.ReadProperty("Palette", 0));
            Assert.Equal(1, root.ChildNodes.Count);
        }

        [Fact]
        public void HostPopupReachesALiveExtensionOnly()
        {
            ContextMenuExtension menu = new ContextMenuExtension();
            object sender = null;
            int raised = 0;
            menu.Popup += (s, e) => { sender = s; raised++; };
            // The block comes from odrxAlloc and is freed with odrxFree at the end; its extension
            // field holds the handle to the managed menu.
            ContextMenuExtImpl* impl = (ContextMenuExtImpl*)Module1.odrxAlloc((uint)sizeof(ContextMenuExtImpl));
            Module1.CreateContextMenuExtensionHandle(&impl->extension, menu);
            Module1.OnContextMenuPopup(impl);
            Assert.Equal(1, raised);
            Assert.Same(menu, sender);
            Module1.DestroyContextMenuExtensionHandle(&impl->extension);
            // A freed handle leaves a zeroed slot, which no longer resolves (GCHandle refuses zero).
            Assert.Throws<InvalidOperationException>(() => Module1.OnContextMenuPopup(impl));
            Assert.Equal(1, raised);
            // A slot bound to null resolves without error but raises nothing, so raised stays at
            // one.
            Module1.CreateContextMenuExtensionHandle(&impl->extension, null);
            Module1.OnContextMenuPopup(impl);
            Assert.Equal(1, raised);
            Module1.DestroyContextMenuExtensionHandle(&impl->extension);
            Module1.odrxFree(impl);
        }
    }
}
