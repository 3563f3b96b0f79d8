/*
 * Converts a native geocache log entry into managed fields: date, type and id strings, plus lists
 * of finders and texts. Each list stays null when its native list is empty, so readers must
 * null-check mFinders and mTexts.
 */
using System.Collections.Generic;
using gdb;
using std;

namespace bn {
    class Log_t {

         public unsafe Log_t(gdb.GeocacheData_t.Log_t* aLog) {

             mDate     = Module1.ToManagedStringOrNull(Module1.GetLogDate(aLog));
             mType     = Module1.ToManagedStringOrNull(Module1.GetLogType(aLog));
            mFinders = null;
            mTexts = null;
             mId       = Module1.ToManagedStringOrNull(Module1.GetLogId(aLog));

             if( !Module1.IsLogFinderListEmpty(Module1.GetLogFinders(aLog)) ) {
                mFinders = new List<Person_t>();
                cxr* finders = Module1.GetLogFinders(aLog);
                Person_t p = null;
                for( uint i = 0; i < Module1.GetLogFinderCount(finders); i++) {
                    // Each Person_t receives two string pointers: the element's address and the
                    // address 28 bytes past it. The count is read again on every pass.
                    p = new Person_t((gh*)Module1.GetLogFinderAt(finders, i), (gh*)((byte*)Module1.GetLogFinderAt(finders, i) + 28));
                    mFinders.Add(p);
                }
            }

             if( !Module1.IsLogTextListEmpty(Module1.GetLogTexts(aLog)) ) {
                mTexts = new List<Text_t>();
                cxs* texts = Module1.GetLogTexts(aLog);
                Text_t t  = null;
                for( uint i = 0; i < Module1.GetLogTextCount(texts); i++) {
                    // Texts follow the same two-pointer layout as finders.
                    t = new Text_t((gh*)Module1.GetLogTextAt(texts, i), (gh*)((byte*)Module1.GetLogTextAt(texts, i) + 28));
                    mTexts.Add(t);
                }
            }
        }

        public string mDate;
        public string mType;
        public List<Person_t> mFinders;
        public List<Text_t> mTexts;
        public string mId;
    }
}
