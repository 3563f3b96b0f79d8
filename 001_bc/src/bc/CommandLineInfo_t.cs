/*
 * Parses the program's arguments once, in the constructor, into flags and lists read through
 * getters. Switches match case-insensitively; /MapFile and /BaseMap mark the next argument as a
 * map or base map, and any other argument is kept as an input path only if a file exists there.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace bc {
	class CommandLineInfo_t {
		#region Instance variables

		private string[] mArguments;
		private bool mResetOptions;
		private bool mSlaveMode;
		private bool mAllowMultipleInstances;
		private bool mDebugMode;
		private bool mDisable3d;
		private List<String> mMapsFromFile;
		private List<String> mBaseMapsFromFile;
		private List<string> mInputFilePaths;
        #endregion

		#region Constructors and destructors

		public CommandLineInfo_t(string[] aArgs) {
			mArguments = aArgs;
			mResetOptions = false;
			mSlaveMode = false;
			mAllowMultipleInstances = false;
			mDebugMode = false;
			mDisable3d = false;
			mMapsFromFile = new List<String>();
			mBaseMapsFromFile = new List<String>();
            mInputFilePaths = new List<string>();

			// These flags say the next argument is the value of a preceding /MapFile or /BaseMap;
			// each is cleared once a value is taken.
			bool vMapFileArg = false;
            bool vBaseMapFileArg = false;
            // A null array throws here, since its Length is read.
            for (int vArgIdx = 0; vArgIdx < aArgs.Length; vArgIdx++ ) {
				string vArg = aArgs[vArgIdx];
				if (String.Equals("/ResetOptions", vArg, StringComparison.InvariantCultureIgnoreCase)) {
					vMapFileArg = false;
					mResetOptions = true;
				} else if (String.Equals("/Slave", vArg, StringComparison.InvariantCultureIgnoreCase)) {
					vMapFileArg = false;
					mSlaveMode = true;
				} else if (String.Equals("/AllowMultipleInstances", vArg, StringComparison.InvariantCultureIgnoreCase)) {
					vMapFileArg = false;
					mAllowMultipleInstances = true;
				} else if (String.Equals("/Debug", vArg, StringComparison.InvariantCultureIgnoreCase)) {
					vMapFileArg = false;
					mDebugMode = true;
				} else if (String.Equals("/Disable3D", vArg, StringComparison.InvariantCultureIgnoreCase)) {
					vMapFileArg = false;
					mDisable3d = true;
                } else if (String.Equals("/BaseMap", vArg, StringComparison.InvariantCultureIgnoreCase)) {
                    vBaseMapFileArg = true;
				} else if (String.Equals("/MapFile", vArg, StringComparison.InvariantCultureIgnoreCase)) {
                    vMapFileArg = true;
				} else {
                    // Example: "/MapFile a.map b.gpx" adds a.map to the maps; b.gpx is added to
                    // the input paths only if it exists on disk.
                    if (vBaseMapFileArg) {
                        mBaseMapsFromFile.Add(vArg);
                        vBaseMapFileArg = false;
                    } else if (vMapFileArg) {
						mMapsFromFile.Add(vArg);
                        vMapFileArg = false;
                    } else if (File.Exists(vArg)) {
                        mInputFilePaths.Add(vArg);
                    }
				}
			}
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Returns the same array passed to the constructor, not a copy.
		/// </summary>
		public string[] Arguments {
			get { return mArguments; }
		}

		public bool ResetOptions {
			get { return mResetOptions; }
		}

		public bool SlaveMode {
			get { return mSlaveMode; }
		}

		public bool AllowMultipleInstances {
			get { return mAllowMultipleInstances; }
		}

		public bool DebugMode {
			get { return mDebugMode; }
		}

		public bool Disable3dView {
			get { return mDisable3d; }
		}

		/// <summary>
		/// Returns the live list, so a caller can add to or change what later readers see.
		/// </summary>
		public IList<string> MapsFromFile {
			get { return mMapsFromFile; }
		}

        public IList<string> BaseMapsFromFile {
            get { return mBaseMapsFromFile; }
        }

        /// <summary>
        /// Also the live list, typed as List so callers get its full methods.
        /// </summary>
        public List<string> InputFilePaths {
            get { return mInputFilePaths; }
        }

        #endregion
    }
}
