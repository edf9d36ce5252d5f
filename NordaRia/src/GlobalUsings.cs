// Module1.InputAndArrays.cs imports both DatabaseServices and PlottingServices; its plot-reactor callback means the latter's PlotType.
global using PlotType = NordaRia.PlottingServices.PlotType;
// Internal/Utils.cs and PlotProgress call host functions by simple name.
global using static CadHost;
