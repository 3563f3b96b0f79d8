// The code names the native geometry namespace both geo (most files) and Geometry (some bc
// interfaces and delegates whose implementers and callers use geo): one namespace, geo, under
// both names.
global using Geometry = geo;
