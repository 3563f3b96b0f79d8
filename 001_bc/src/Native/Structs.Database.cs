// The code names the native user-data database namespace both gdb (most files) and Database (some
// files, whose pointers it hands to functions that take the gdb types): one namespace, gdb, under
// both names. Its types are declared in Structs.gdb.cs and the gdb folder.
global using Database = gdb;
