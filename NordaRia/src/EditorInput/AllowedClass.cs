/*
 * Holds an RXClass together with an exact-match flag in two public fields that callers may
 * overwrite.
 */
namespace NordaRia.EditorInput {
	using System.Security.Permissions;
  using System.Runtime.InteropServices;
  using NordaRia.Runtime;

	internal class AllowedClass {

		public bool mbExactMatch;
		public RXClass ClassToMatch;

		public AllowedClass(RXClass classToMatch, [MarshalAs(UnmanagedType.U1)] bool exactMatch) {
			mbExactMatch = exactMatch;
			ClassToMatch = classToMatch;
		}
	}

}
