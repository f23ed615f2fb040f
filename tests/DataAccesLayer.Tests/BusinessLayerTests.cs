/*
 * Tests BusinessLayer end to end against a database file that each test starts without. The tests
 * cover how users and credentials are registered, how contacts are added, listed, sorted,
 * filtered, searched, updated and deleted, and how feedback is stored. Small helpers fill contacts
 * with fixed details, read a contact back in a fixed field order, and find a contact's record
 * number by full name.
 */
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using Xunit;

namespace DataAccesLayer.Tests
{
    /// <summary>
    /// Each test starts from a new database file in the test folder; the tests share that file,
    /// so they stay in this one class, which xunit runs one test at a time.
    /// </summary>
    public class BusinessLayerTests
    {
        /// <summary>
        /// xunit builds a new class instance for each test, so each test gets its own BusinessLayer
        /// and the constructor's delete runs before every test.
        /// </summary>
        private readonly BusinessLayer bl = new BusinessLayer();

        public BusinessLayerTests()
        {
            // File.Delete does nothing when the file is absent. The next OleDbConnection.Open on
            // this name then rebuilds it from the .sql script of the same name, so no rows carry
            // over between tests.
            File.Delete("dbQuickPhonebook1.accdb");
        }

        /// <summary>
        /// The fourth argument to addNewContact lands in PhoneW and the fifth in PhoneH, so "021
        /// 555" becomes the work number. The update test relies on this for its untouched row.
        /// </summary>
        private void addContact(int userID, string name, string surname, string catagory)
        {
            bl.addNewContact(userID, name, surname, "021 555", "011 444", "082 333", "www.example.com", "mail@example.com", "021 666", "1 Long St", "Cape Town", "8001", catagory);
        }

        /// <summary>
        /// The order is FName, LName, PhoneH, PhoneW, Cell, Email, Fax, Webpage, StreetAdd, City,
        /// Code, which the expected arrays follow.
        /// </summary>
        private static string[] contactDetails(clsContact c)
        {
            return new[] { c.FName, c.LName, c.PhoneH, c.PhoneW, c.Cell, c.Email, c.Fax, c.Webpage, c.StreetAdd, c.City, c.Code };
        }

        /// <summary>
        /// Single throws when no contact or more than one contact of user 1 has that full name, so
        /// callers keep names unique.
        /// </summary>
        private int recordNumber(string fullname)
        {
            return bl.getAllContacts(1).Rows.Cast<DataRow>().Where(row => row["Fullname"].ToString() == fullname)
                     .Select(row => System.Convert.ToInt32(row["RecNumber"])).Single();
        }

        [Fact]
        public void RegisterKeepsProfileAndCredentialsUnderOneUserID()
        {
            Assert.Empty(bl.getUserDetails().Rows);
            bl.addNewUser("Thabo", "Mokoena", "First pet?", "Rex", "8001015009087");
            bl.addNewUserCredantials("Thabo", "secret");
            bl.addNewUser("Lindiwe", "Sithole", "Home town?", "Durban", "8502020123081");
            bl.addNewUserCredantials("Lindiwe", "hidden");

            DataRow user = bl.getUserDetails().Rows.Cast<DataRow>().Single(row => row["IDNumber"].ToString() == "8502020123081");
            DataRow login = bl.getAuthentication().Rows.Cast<DataRow>().Single(row => row["_username"].ToString() == "Lindiwe");
            Assert.Equal(new object[] { "Lindiwe", "Sithole", "Home town?", "Durban" }, new[] { user["FName"], user["LName"], user["SecQuestion"], user["SecAnswer"] });
            Assert.Equal("hidden", login["_password"]);
            Assert.Equal(user["userID"], login["userID"]);
        }

        [Fact]
        public void PhonebookListsOnlyTheUsersFullNamesByFirstName()
        {
            addContact(1, "Zanele", "Dube", "Family");
            addContact(2, "Bongani", "Nkosi", "Family");
            addContact(1, "Anele", "Khumalo", "Business");

            // getUserContacts sorts by first name, putting Anele before Zanele. getAllContacts
            // keeps the order added. User 2's Bongani appears in neither.
            Assert.Equal(new[] { "Anele Khumalo", "Zanele Dube" }, bl.getUserContacts(1).Cast<string>());
            Assert.Equal(new[] { "Zanele Dube", "Anele Khumalo" }, bl.getAllContacts(1).Rows.Cast<DataRow>().Select(row => row["Fullname"].ToString()));
        }

        [Fact]
        public void NewContactKeepsEachValueInItsColumnAndItsCategory()
        {
            // Each value names the column it should reach, so a swapped argument shows up as a
            // mismatch in the asserts below.
            bl.addNewContact(1, "Anele", "Khumalo", "work", "home", "cell", "web", "email", "fax", "street", "city", "code", "Friends");

            DataRow row = bl.getAllContacts(1).Rows.Cast<DataRow>().Single();
            Assert.Equal(new[] { "Anele Khumalo", "home", "work", "cell", "email", "fax", "web", "street", "city", "code" },
                         new[] { "Fullname", "PhoneH", "PhoneW", "Cell", "Email", "Fax", "Webpage", "StreetAdd", "City", "Code" }.Select(column => row[column].ToString()));
            Assert.Equal(new[] { "Anele", "Khumalo", "home", "work", "cell", "email", "fax", "web", "street", "city", "code" },
                         contactDetails(bl.getContacts(1, "Anele Khumalo")));
            Assert.Equal(new[] { "Anele Khumalo" }, bl.getUserContactsCAT(1, "Friends").Cast<string>());
        }

        [Fact]
        public void UpdateChangesOnlyThatRowAndSavesMissingValuesEmpty()
        {
            addContact(1, "Anele", "Khumalo", "Family");
            addContact(1, "Zanele", "Dube", "Family");

            // The record number picks the row, and the values follow in the same work, home, cell,
            // web order as addNewContact. The null code is read back as an empty string.
            bl.updateContact(recordNumber("Anele Khumalo"), "work", "home", "cell", "web", "email", "fax", "street", "city", null);

            Assert.Equal(new[] { "Anele", "Khumalo", "home", "work", "cell", "email", "fax", "web", "street", "city", "" },
                         contactDetails(bl.getContacts(1, "Anele Khumalo")));
            // Zanele keeps the helper's work number, which shows the update touched only Anele's
            // row.
            Assert.Equal("021 555", bl.getContacts(1, "Zanele Dube").PhoneW);
            // A full name with no matching contact gives null rather than throwing.
            Assert.Null(bl.getContacts(1, "Nobody Here"));
        }

        [Fact]
        public void DeleteRemovesOnlyThatRow()
        {
            addContact(1, "Anele", "Khumalo", "Family");
            addContact(1, "Zanele", "Dube", "Family");

            bl.deleteContact(recordNumber("Anele Khumalo"));

            Assert.Equal(new[] { "Zanele Dube" }, bl.getUserContacts(1).Cast<string>());
        }

        [Fact]
        public void FilterByCategoryAndSearchByFirstLetters()
        {
            addContact(1, "Anele", "Khumalo", "Family");
            addContact(1, "Andile", "Zulu", "Business");
            addContact(1, "Zanele", "Dube", "Family");
            addContact(2, "Anita", "Smit", "Family");

            Assert.Equal(new[] { "Anele Khumalo", "Zanele Dube" }, bl.getUserContactsCAT(1, "Family").Cast<string>());
            // Only first names starting with "An" match. Anita belongs to user 2 and is left out,
            // and the result is sorted by first name.
            Assert.Equal(new[] { "Andile Zulu", "Anele Khumalo" }, bl.getUserContactsBySearching(1, "An").Cast<string>());
            // Both conditions must hold: Andile starts with "An" but is in Business.
            Assert.Equal(new[] { "Anele Khumalo" }, bl.getUserContactsCATandName(1, "Family", "An").Cast<string>());
        }

        [Fact]
        public void FeedbackIsStored()
        {
            bl.addFeedback("Quick and simple");

            // The check reads tbl_Feedback straight from the file. The second Read returning false
            // shows that exactly one row was stored in the fresh database.
            using (OleDbConnection con = new OleDbConnection("Provider=Microsoft.Ace.OLEDB.12.0;Data Source=dbQuickPhonebook1.accdb"))
            {
                con.Open();
                OleDbDataReader reader = new OleDbCommand("SELECT Comment FROM tbl_Feedback", con).ExecuteReader();
                Assert.True(reader.Read());
                Assert.Equal("Quick and simple", reader["Comment"]);
                Assert.False(reader.Read());
                reader.Close();
            }
        }
    }
}
