// The code names the geo service contracts namespace both gcs (most files, and every
// `using gcs;`) and GeoServiceContracts (a few files): one namespace, gcs, under both names.
global using GeoServiceContracts = gcs;
