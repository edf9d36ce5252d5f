/*
 * Marks a method to be exposed as a Lisp function, carrying a global name and an optional
 * localized name id, help file and help topic. Through ICommandLineCallable it always reports
 * CommandFlags.Defun, with no group name and no context menu extension type.
 */
namespace NordaRia.Runtime {
  using System;
	using System.Security.Permissions;

  using NordaRia.Colors;
  using NordaRia.Windows.Data;

	/// <summary>
	/// AllowMultiple lets one method carry several of these attributes, each with its own name, and
	/// subclasses do not inherit them.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = false)]
	public sealed class LispFunctionAttribute: Attribute, ICommandLineCallable {

		string m_globalName;
		string m_localizedNameId;
		string m_helpFileName;
		string m_helpTopic;

		Type ICommandLineCallable.ContextMenuExtensionType {
			get { return null;}
		}

		CommandFlags ICommandLineCallable.Flags {
			get { return CommandFlags.Defun;}
		}

		string ICommandLineCallable.GroupName {
			get { return null;}
		}

		public LispFunctionAttribute(string globalName, string localizedNameId, string helpFileName, string helpTopic) {
			m_globalName = globalName;
			m_localizedNameId = localizedNameId;
			m_helpFileName = helpFileName;
			m_helpTopic = helpTopic;
		}

		/// <summary>
		/// Each shorter overload sets the values it omits to null. The three-argument form drops
		/// only the help file, and the one-argument form leaves the name id, help file and topic
		/// all null.
		/// </summary>
		public LispFunctionAttribute(string globalName, string localizedNameId, string helpTopic) {
			m_globalName = globalName;
			m_localizedNameId = localizedNameId;
			m_helpFileName = null;
			m_helpTopic = helpTopic;
		}

		public LispFunctionAttribute(string globalName, string localizedNameId) {
			m_globalName = globalName;
			m_localizedNameId = localizedNameId;
			m_helpFileName = null;
			m_helpTopic = null;
		}

		public LispFunctionAttribute(string globalName) {
			m_globalName = globalName;
			m_localizedNameId = null;
			m_helpFileName = null;
			m_helpTopic = null;
		}

		public string GlobalName {
			get { return m_globalName;}
		}

		public string HelpFileName {
			get { return m_helpFileName;}
		}

		public string HelpTopic {
			get { return m_helpTopic;}
		}

		public string LocalizedNameId {
			get { return m_localizedNameId;}
		}
	} 
}
