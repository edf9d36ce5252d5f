/*
 * Hooks assembly loading in the current application domain, so that each assembly loaded after
 * Initialize runs is handed to ProcessAssembly.
 */
namespace NordaRia.ApplicationServices {
  using System;
  using System.Collections;
  using System.Windows;
  using NordaRia.Geometry;
  using NordaRia.Runtime;
  using NordaRia.EditorInput;  

  public sealed partial class DotNetLoader {

    private static Hashtable m_dotnetapp = new Hashtable();

    public static void Initialize(){
      // Assemblies loaded before this call are not reported. Calling it twice adds the handler
      // twice, so each later load is processed twice.
      AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(OnAssemblyLoad);
    }

    public static void OnAssemblyLoad(object sender, AssemblyLoadEventArgs e){
      ProcessAssembly(e.LoadedAssembly);
    }
  }
}
