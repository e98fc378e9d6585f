/*
 * Stores sixteen string values behind read/write properties: FirstName, LastName, FullName,
 * EmailId, CompanyName, Salutation and Udf1 through Udf10. Each property reads and writes only its
 * own private field, with no checks, trimming or conversion. No value is derived from another, and
 * nothing is shared between instances.
 */
namespace TunaWatermarkOutlookAddIn2007
{
    /// <summary>
    /// Any value not assigned stays null, so readers must handle null for every property.
    /// </summary>
    public class MailItemRecipients
    {

        private string firstName;

        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        private string lastName;

        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        private string fullName;

        /// <summary>
        /// FullName is kept separately and is not built from FirstName and LastName, so it can
        /// disagree with them.
        /// </summary>
        public string FullName
        {
            get { return fullName; }
            set { fullName = value; }
        }

        private string emailId;

        /// <summary>
        /// EmailId is stored exactly as given; an empty or malformed address is accepted.
        /// </summary>
        public string EmailId
        {
            get { return emailId; }
            set { emailId = value; }
        }

        private string companyName;

        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }

        private string salutation;

        public string Salutation
        {
            get { return salutation; }
            set { salutation = value; }
        }

        private string udf1;

        /// <summary>
        /// Udf1 through Udf10 all share the same plain accessor pattern, and this class gives none
        /// of them a meaning.
        /// </summary>
        public string Udf1
        {
            get { return udf1; }
            set { udf1 = value; }
        }

        private string udf2;

        public string Udf2
        {
            get { return udf2; }
            set { udf2 = value; }
        }

        private string udf3;

        public string Udf3
        {
            get { return udf3; }
            set { udf3 = value; }
        }

        private string udf4;

        public string Udf4
        {
            get { return udf4; }
            set { udf4 = value; }
        }

        private string udf5;

        public string Udf5
        {
            get { return udf5; }
            set { udf5 = value; }
        }

        private string udf6;

        public string Udf6
        {
            get { return udf6; }
            set { udf6 = value; }
        }

        private string udf7;

        public string Udf7
        {
            get { return udf7; }
            set { udf7 = value; }
        }

        private string udf8;

        public string Udf8
        {
            get { return udf8; }
            set { udf8 = value; }
        }

        private string udf9;

        public string Udf9
        {
            get { return udf9; }
            set { udf9 = value; }
        }

        private string udf10;

        /// <summary>
        /// Udf10 is the last of the ten slots.
        /// </summary>
        public string Udf10
        {
            get { return udf10; }
            set { udf10 = value; }
        }


    }
}
