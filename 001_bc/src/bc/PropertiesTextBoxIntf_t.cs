/*
 * Text sink whose appends of typed text and name-value pairs are bracketed by BeginUpdate and
 * EndUpdate.
 */
using mpl;

namespace bc
{
    interface PropertiesTextBoxIntf_t
    {
        void BeginUpdate();
        void EndUpdate();
        void AppendText( string aString, TextEntity_t.Type_t aType );
        void AppendNameValuePairs(string aName, string aValue);
    }
}
