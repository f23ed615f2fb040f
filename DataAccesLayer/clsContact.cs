/*
 * Holds one contact's fields as a plain data object, which BusinessLayer.getContacts fills from a
 * tbl_Contact row. One constructor takes all the text fields and leaves the record number at 0;
 * the other sets only the first name and the record number. Every field is read and written
 * through a get/set property with no checks.
 */
namespace DataAccesLayer
{
    public class clsContact
    {
        /// <summary>
        /// Corresponds to tbl_Contact's RecNumber; it stays 0 unless set by the two-argument
        /// constructor or the property.
        /// </summary>
        private int recordNumber;

        private string fName;

        private string lName;

        private string phoneH;

        private string phoneW;

        private string cell;

        private string email;

        private string fax;

        private string webpage;

        private string streetAdd;

        private string city;

        private string code;


        /// <summary>
        /// The arguments come in this order: first name, surname, home phone, work phone, cell,
        /// email, fax, webpage, street, city, code. getContacts passes its columns in this order,
        /// so swapping pH and pW here would swap the home and work numbers.
        /// </summary>
        public clsContact(string n, string s, string pH, string pW, string c,string e, string f,string w, string stAd, string ci, string co)
        {
            this.fName = n;
            this.lName = s;
            this.phoneH = pH;
            this.phoneW = pW;
            this.cell = c;
            this.email = e;
            this.fax = f;
            this.webpage = w;
            this.streetAdd = stAd;
            this.city = ci;
            this.code = co;
        }

        /// <summary>
        /// Pairs a name with a record number; every other field, including lName, stays null.
        /// </summary>
        public clsContact(string n, int r)
        {
            this.fName = n;
            this.recordNumber = r;
        }

        /// <summary>
        /// The setter has no range check, so any int, including 0 or a negative number, is
        /// accepted.
        /// </summary>
        public int RecordNumber
        {
            get {
                return this.recordNumber;
            }
            set {
                this.recordNumber = value;
            }
        }

        public string Code
        {
            get {
                return this.code;
            }
            set {
                this.code = value;
            }
        }

        public string City
        {
            get {
                return this.city;
            }
            set {
                this.city = value;
            }
        }

        public string StreetAdd
        {
            get {
                return this.streetAdd;
            }
            set {
                this.streetAdd = value;
            }
        }

        public string Webpage
        {
            get {
                return this.webpage;
            }
            set {
                this.webpage = value;
            }
        }

        public string Fax
        {
            get {
                return this.fax;
            }
            set {
                this.fax = value;
            }
        }

        public string Email
        {
            get {
                return this.email;
            }
            set {
                this.email = value;
            }
        }

        public string Cell
        {
            get {
                return this.cell;
            }
            set {
                this.cell = value;
            }
        }

        public string PhoneW
        {
            get {
                return this.phoneW;
            }
            set {
                this.phoneW = value;
            }
        }

        public string PhoneH
        {
            get {
                return this.phoneH;
            }
            set {
                this.phoneH = value;
            }
        }

        public string LName
        {
            get {
                return this.lName;
            }
            set {
                this.lName = value;
            }
        }

        public string FName
        {
            get {
                return this.fName;
            }
            set {
                this.fName = value;
            }
        }
    }
}
