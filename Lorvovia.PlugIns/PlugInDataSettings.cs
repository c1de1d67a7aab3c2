/*
 * Carries two strings, a document type and an x-axes description, as a PlugInData item. Duplicate
 * builds a new instance with those two values and then takes the base state through Copy, and
 * Clone returns the same result.
 */
namespace Lorvovia.PlugIns
{
    // Declaration of PlugInDataSettings
    public class PlugInDataSettings : PlugInData
    {
        #region Member Variables
        private string m_docType;
        private string m_xaxes;
        #endregion // Member Variables

        public string DocType
        {
            get { return m_docType; }
            set { m_docType = value; }
        }

        public string XAxes
        {
            get { return m_xaxes; }
            set { m_xaxes = value; }
        }

        public override object Clone()
        {
            return this.Duplicate();
        }

        public override PlugInData Duplicate()
        {
            var outdat = new PlugInDataSettings
            {
                DocType = this.DocType,
                XAxes = this.XAxes
            };
            // Base PlugInData state is copied after the initializer has set the two strings.
            outdat.Copy(this);
            return outdat;
        }
    }
}
