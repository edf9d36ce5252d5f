/*
 * Enumerates a SelectionSetDelayMarshalled by position, reading its Count again on every step.
 */
namespace NordaRia.EditorInput {
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;
  using NordaRia.Geometry;


	internal class SelectedObjectEnumerator: IEnumerator {

		private SelectionSetDelayMarshalled m_col;
		private int m_i;

		public SelectedObjectEnumerator(SelectionSetDelayMarshalled selSet) {
			m_col = selSet;
			m_i = -1;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool MoveNext() {
			m_i++;
			return m_i < m_col.Count;
		}

		public void Reset() {
			m_i = -1;
		}

		public object Current {
			get {
				// Example with Count 2: MoveNext yields index 0 and 1 (true), then 2 (false).
				// Current throws InvalidOperationException at -1, before the first MoveNext, and
				// again at 2.
				if(m_i >= 0) {
					int i = m_i;
					if(i < m_col.Count) {
						return m_col[i];
					}
				}
				throw new InvalidOperationException();
			}
		}
	}

}
