// Stands in for the CAD host's native side of publishing: the sheet and entity reactor info the host
// hands to the publish events. The managed event args read every value here on each access; strings
// are host strings (OdString: a GCHandle slot), the 3D navigation tree is a gcroot slot.
using System;
using System.Runtime.InteropServices;

namespace Unmanaged
{
	/// <summary>Per-sheet publish data of the host (one value per PublishSheetEventArgs member).</summary>
	internal unsafe struct GcDMMSheetReactorInfo
	{
		public int dwf3dNavigationTreeNode;
		public bool publishingTo3DDwf, areScalingLineWeights, arePlottingLineWeights, areLinesHidden, isScaleSpecified, isModelLayout, isPlotJobCancelled;
		public int effectivePlotOffsetXDevice, effectivePlotOffsetYDevice;
		public double effectivePlotOffsetX, effectivePlotOffsetY, stepsPerInch, drawingScale, paperScale, originX, originY;
		public double layoutBoundsMinX, layoutBoundsMinY, layoutBoundsMaxX, layoutBoundsMaxY;
		public double plotBoundsMinX, plotBoundsMinY, plotBoundsMaxX, plotBoundsMaxY;
		public double maxBoundsX, maxBoundsY, printableBoundsX, printableBoundsY;
		public double layoutMarginMinX, layoutMarginMinY, layoutMarginMaxX, layoutMarginMaxY;
		public double displayMinX, displayMinY, displayMaxX, displayMaxY;
		public double plotWindowMinX, plotWindowMinY, plotWindowMaxX, plotWindowMaxY;
		public OdString canonicalMediaName, plotToFileName, plotToFilePath, configuration, viewPlotted, uniqueLayoutId;

		/// <summary>The text of one of the host strings above (null when unset).</summary>
		internal static string Text(OdString s) => s.handle == 0 ? null : (string)GCHandle.FromIntPtr(new IntPtr(s.handle)).Target;

		internal static void SetText(OdString* s, string text)
		{
			global::Module1.OdStringDestroy(s);
			if (text != null) s->handle = (int)GCHandle.ToIntPtr(GCHandle.Alloc(text));
		}

		/// <summary>The managed node held in the gcroot slot.</summary>
		internal NordaRia.Publishing.Dwf3dNavigationTreeNode NavigationTree() =>
			dwf3dNavigationTreeNode == 0 ? null : (NordaRia.Publishing.Dwf3dNavigationTreeNode)GCHandle.FromIntPtr(new IntPtr(dwf3dNavigationTreeNode)).Target;

		/// <summary>Replaces the node in the gcroot slot (the old handle is freed).</summary>
		internal void SetNavigationTree(NordaRia.Publishing.Dwf3dNavigationTreeNode node)
		{
			if (dwf3dNavigationTreeNode != 0) GCHandle.FromIntPtr(new IntPtr(dwf3dNavigationTreeNode)).Free();
			dwf3dNavigationTreeNode = node == null ? 0 : (int)GCHandle.ToIntPtr(GCHandle.Alloc(node));
		}
	}

	/// <summary>Per-entity publish data of the host: its DWF nodes, current node, graphic ids and block path.</summary>
	internal unsafe struct GcDMMEntityReactorInfo
	{
		public int nodeCount, currentNode, nextGraphicId, flushes;
		public bool cancelled;
		public OdDbObjectIdArray* currentNodeObjects;
		public OdDbObjectIdArray* blockRefPath;

		internal void flush() => flushes++;
		internal void cancel() => cancelled = true;
		internal bool hasNode(int nodeId) => nodeId >= 0 && nodeId < nodeCount;

		/// <summary>Makes the node current for the given objects; false for an unknown node.</summary>
		internal bool setCurrentNode(int nodeId, OdDbObjectIdArray* objects)
		{
			if (!hasNode(nodeId)) return false;
			currentNode = nodeId;
			currentNodeObjects = objects;
			return true;
		}

		/// <summary>Hands out the next graphic id of the entity.</summary>
		internal int getGraphicIDs() => nextGraphicId++;
	}
}
