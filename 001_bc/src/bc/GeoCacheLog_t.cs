/*
 * Builds a managed log from a native geocache log record. It reads strings at fixed byte offsets
 * and walks two native arrays, each given as a begin and end pointer pair, into Person_t and
 * Text_t lists. The properties then format those values: Date shortens and localises, LogText
 * joins and cleans the texts, FinderNames joins the names. The icon is looked up by type through
 * Module1.
 */
using System;
using System.Collections.Generic;

using bm;

namespace bc
{
	unsafe class GeoCacheLog_t : GeoCacheLogIntf_t, IDisposable
	{
		private string mDate;
		private string mType;
		private List<Person_t> mFinders;
		private List<Text_t> mTexts;
		private string mId;

		public GeoCacheLog_t(Database.GeocacheData_t.Log_t* aLog)
		{
			byte* myLog = (byte*)aLog;
			mDate = Module1.ToSystemString((Standard.NativeString*)myLog);
			mType = Module1.ToSystemString((Standard.NativeString*)(myLog + 24));
			mFinders = null;
			mTexts = null;
			mId = Module1.ToSystemString((Standard.NativeString*)(myLog + 84));
			Standard.NativeFinderList* myPersonList = (Standard.NativeFinderList*)(myLog + 48);
			Database.GeocacheData_t.Person_t** myPersons = (Database.GeocacheData_t.Person_t**)myPersonList;
			// Equal begin and end pointers mean an empty array, and mFinders stays null.
			// FinderNames treats null as no finders.
			if (myPersons[0] != myPersons[1])
			{
				mFinders = new List<Person_t>();
				// The pointer steps by the size of one native Person_t. Each element's second
				// string lies at a fixed offset inside it.
				for (Database.GeocacheData_t.Person_t* myDataIt = myPersons[0]; myDataIt < myPersons[1]; myDataIt++)
				{
					Person_t myPerson = new Person_t((Standard.NativeString*)myDataIt, (Standard.NativeString*)((byte*)myDataIt + 24));
					this.mFinders.Add(myPerson);
				}
			}
			Standard.NativeTextList* myTextList = (Standard.NativeTextList*)(myLog + 60);
			Database.GeocacheData_t.Text_t** myTexts = (Database.GeocacheData_t.Text_t**)myTextList;
			// As with finders, an empty text array leaves mTexts null, so LogText returns an empty
			// string.
			if (myTexts[0] != myTexts[1])
			{
				mTexts = new List<Text_t>();
				for (Database.GeocacheData_t.Text_t* myTextIt = myTexts[0]; myTextIt < myTexts[1]; myTextIt++)
				{
					Text_t myText = new Text_t((Standard.NativeString*)myTextIt, (Standard.NativeString*)((byte*)myTextIt + 24));
					this.mTexts.Add(myText);
				}
			}
		}

		public virtual string Type
		{
			get { return mType; }
		}

		public virtual string LogText
		{
			get
			{
				// Texts are joined with "\n", then HTML is stripped and smiley tags replaced, and
				// one trailing newline is added. With no texts the result is empty, not "\n".
				string myOutput = string.Empty;
				List<Text_t> myTexts = mTexts;
				if (myTexts != null)
				{
					foreach (Text_t myTextTag in myTexts)
					{
						if (!string.IsNullOrEmpty(myOutput))
							myOutput += "\n";
						myOutput += myTextTag.mText;
					}
					myOutput = Module1.StripHtml(myOutput);
					myOutput = Module1.ReplaceSmileyTags(myOutput);
					myOutput += "\n";
				}
				return (myOutput);
			}
		}
		/// <summary>
		/// The finders' names, comma separated; empty when the log names none.
		/// </summary>
		public virtual string FinderNames
		{
			get
			{
				if (mFinders == null)
					return string.Empty;
				List<string> myNames = new List<string>();
				foreach (Person_t myFinder in mFinders)
				{
					myNames.Add(myFinder.mText);
				}
				// Example: two finders named "x" and "y" give "x, y".
				return string.Join(", ", myNames.ToArray());
			}
		}

		/// <summary>
		/// The icon of the log's type (found it, didn't find it, note, ...).
		/// </summary>
		public virtual void get_Icon(ref NativeInterop.IconData aIcon)
		{
			Module1.GetGeoCacheLogIcon(ref aIcon, mType);
		}

		public virtual string Date
		{
			get
			{
				// Only the first ten characters are parsed. A parse in the current culture gives
				// its short date form. A failed parse returns the whole raw string. A string of
				// ten characters or fewer, or null, gives an empty string.
				string myDate = string.Empty;
				if ((mDate != null) &&
					!string.IsNullOrEmpty(mDate) &&
					(mDate.Length > 10))
				{
					string myDateString = mDate.Substring(0, 10);
					DateTime myResult;
					if (DateTime.TryParse(myDateString, out myResult))
					{
						myDate = myResult.ToShortDateString();
					}
					else
						myDate = mDate;
				}
				return (myDate);
			}
		}
		#region IDisposable Members
		/// <summary>
		/// Holds no resources. Dispose only suppresses finalization.
		/// </summary>
		protected virtual void Dispose(bool aDisposing)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}

	/// <summary>
	/// Holds the two managed strings Module1.ToSystemString returns for a native person entry.
	/// </summary>
	class Person_t
	{
		public string mId;
		public string mText;
		public unsafe Person_t(Standard.NativeString* aId, Standard.NativeString* aText)
		{
			mId = Module1.ToSystemString(aId);
			mText = Module1.ToSystemString(aText);
		}
	}

	/// <summary>
	/// Same shape as Person_t, for a log text and its second string.
	/// </summary>
	class Text_t
	{
		public string mText;
		public string mEncoded;
		public unsafe Text_t(Standard.NativeString* aText, Standard.NativeString* aEncoded)
		{
			mText = Module1.ToSystemString(aText);
			mEncoded = Module1.ToSystemString(aEncoded);
		}
	}
}
