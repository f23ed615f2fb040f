/*
 * Reads and writes a phonebook kept in an Access database file through OLE DB. It reads login
 * credentials and users, adds users, credentials and feedback, and adds, updates, deletes and
 * lists contacts. Each method opens its own connection inside a using block, so calls share no
 * state beyond the connection string. Reads return a DataTable filled by an adapter, an ArrayList
 * of full-name strings, or a single clsContact built from a reader row. Contacts belong to a user
 * through the userID column and are picked out for update and delete by RecNumber. Write failures
 * are rethrown as ApplicationException carrying the original message.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;

namespace DataAccesLayer
{
    /// <summary>
    /// The only field is the connection string, so calls on one instance do not affect each other.
    /// </summary>
    public class BusinessLayer
    {
        //connection to database
       private string connString = "Provider=Microsoft.Ace.OLEDB.12.0;Data Source=dbQuickPhonebook1.accdb";
        
        /// <summary>
        /// This method gets users login credentials....
        /// </summary>
        /// <returns>A DataTable with login credentitials after execution</returns>
        public DataTable getAuthentication()
        {
            // Returns every row and column of tbl_Credantials with no filter, so any matching of
            // entered credentials happens on the returned table. Fill opens the closed connection
            // itself and closes it again, which is why no Open call appears here.
            using (OleDbConnection con = new OleDbConnection(connString))
            {
                OleDbCommand command = new OleDbCommand("SELECT * FROM tbl_Credantials", con);
                DataTable dt = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter(command);
                // This is the same command the adapter constructor already set as SelectCommand.
                da.SelectCommand = command;
                da.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Loads all rows of tbl_User the same way getAuthentication loads credentials: no filter,
        /// and Fill manages the connection.
        /// </summary>
        public DataTable getUserDetails()
        {
            using (OleDbConnection con = new OleDbConnection(connString))
            {
                OleDbCommand command = new OleDbCommand("SELECT * FROM tbl_User", con);
                DataTable dt = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter(command);
                da.SelectCommand = command;
                da.Fill(dt);
                return dt;
            }
        }
        /// <summary>
        /// This method adds a new user to the Database
        /// </summary>
        /// <param name="name">User Name</param>
        /// <param name="surname">User Surname</param>
        /// <param name="questn">Security Question</param>
        /// <param name="answer">Security Answer</param>
        /// <param name="idNumber">User ID Number</param>
        public void addNewUser(string name, string surname, string questn, string answer, string idNumber)
        {
            using (OleDbConnection con = new OleDbConnection(connString))
            {
                // OLE DB binds parameters by position, not by name, so the Add calls below must
                // follow the VALUES order: name, surname, question, answer, ID number.
                OleDbCommand command = new OleDbCommand("INSERT INTO tbl_User" + "(FName,LName,SecQuestion,SecAnswer,IDNumber)" + " VALUES (@Name,@Surname,@Question,@Answer,@IDNumber)", con);
                try
                {
                    command.Parameters.Add(new OleDbParameter("@Name", name));
                    // This reassigns the value the parameter constructor already set; the same
                    // pattern repeats for every parameter in the insert methods.
                    command.Parameters["@Name"].Value = name;
                    
                    command.Parameters.Add(new OleDbParameter("@Surname", surname));
                    command.Parameters["@Surname"].Value = surname;
                    
                    command.Parameters.Add(new OleDbParameter("@Question", questn));
                    command.Parameters["@Question"].Value = questn;
                    
                    command.Parameters.Add(new OleDbParameter("@Answer", answer));
                    command.Parameters["@Answer"].Value = answer;

                    command.Parameters.Add(new OleDbParameter("@IDNumber", idNumber));
                    command.Parameters["@IDNumber"].Value = idNumber;

                    // The connection opens only after all parameters are bound; if ExecuteNonQuery
                    // throws, the using block still closes it.
                    con.Open();
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // Only the message is kept, so callers see an ApplicationException rather than
                    // the provider's own exception type.
                    throw new ApplicationException(ex.Message);
                }
            }
        }

        public void addNewUserCredantials(string username, string password)
        {
            using (OleDbConnection con = new OleDbConnection(connString))
            {
                // Writes one username/password pair, with the two Add calls in the same order as
                // (@username,@password); the statement itself does not link this row to a tbl_User
                // row.
                OleDbCommand command = new OleDbCommand("INSERT INTO tbl_Credantials(_username,_password) VALUES" +
                     "(@username,@password)" , con);
                try
                {
                    command.Parameters.Add(new OleDbParameter("@username", username));
                    command.Parameters["@username"].Value = username;
                    command.Parameters.Add(new OleDbParameter("@password", password));
                    command.Parameters["@password"].Value = password;

                    con.Open();
                    command.ExecuteNonQuery();
                }

                catch (Exception ex)
                {
                    throw new ApplicationException(ex.Message);
                }
            }
        }

        /// <summary>
        /// This method saves a user's feedback to the Database
        /// </summary>
        /// <param name="comment">The feedback text</param>
        public void addFeedback(string comment)
        {
            using (OleDbConnection con = new OleDbConnection(connString))
            {
                // Each call inserts one row into tbl_Feedback with only the Comment column set.
                OleDbCommand command = new OleDbCommand("INSERT INTO tbl_Feedback(Comment) VALUES(@comment)", con);
                try
                {
                    command.Parameters.Add(new OleDbParameter("@comment", comment));
                    command.Parameters["@comment"].Value = comment;

                    con.Open();
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(ex.Message);
                }
            }
        }

        /// <summary>
        /// This Allows a user to add a new record to the Database
        /// </summary>
        /// <param name="userID">ID of the user the contact belongs to</param>
        /// <param name="name"> Contact FName</param>
        /// <param name="surname">Contact LName</param>
        /// <param name="phoneW">Contact  Work Telephone Number</param>
        /// <param name="phoneH">Contact Home Telephone Number</param>
        /// <param name="cell">contact Cell Number</param>
        /// <param name="web">Contact Webpage</param>
        /// <param name="email">Contact Email Address</param>
        /// <param name="fax">Contact Fax Number</param>
        /// <param name="streetAdd">Contact Street Address</param>
        /// <param name="city">Contact City/Town</param>
        /// <param name="code">Zip/Postal Code</param>
        /// <param name="catagory">Users select Catagory for the Contact</param>
        public void addNewContact(int userID, string name, string surname, string phoneW, string phoneH, string cell, string web, string email, string fax, string streetAdd, string city, string code,string catagory)
        {
            using (OleDbConnection con = new OleDbConnection(connString))
            {
                // The column list puts PhoneH before PhoneW, while the method takes phoneW first.
                // Because OLE DB binds by position, the parameters below are added in column
                // order, not argument order. Example: addNewContact(1, "Ann", "Lee", "W1", "H1",
                // ...) stores "H1" in PhoneH and "W1" in PhoneW.
                OleDbCommand command = new OleDbCommand("INSERT INTO tbl_Contact(userID,FName,LName,PhoneH,PhoneW,Cell,Webpage,Email,Fax,StreetAdd,City,Code,Catagory)" + "VALUES(@userID,@name,@surname,@phoneH,@phoneW,@cell,@web,@email,@fax,@streetAdd,@city,@code,@Catagory)", con);

                try
                {
                    // userID ties the contact to a user, and every read method below filters on
                    // this column.
                    command.Parameters.Add(new OleDbParameter("@userID", userID));
                    command.Parameters["@userID"].Value = userID;
                    
                    command.Parameters.Add(new OleDbParameter("@name", name));
                    command.Parameters["@name"].Value = name;

                    command.Parameters.Add(new OleDbParameter("@surname", surname));
                    command.Parameters["@surname"].Value = surname;

                    command.Parameters.Add(new OleDbParameter("@phoneH", phoneH));
                    command.Parameters["@phoneH"].Value = phoneH;

                    command.Parameters.Add(new OleDbParameter("@phoneW", phoneW));
                    command.Parameters["@phoneW"].Value = phoneW;

                    command.Parameters.Add(new OleDbParameter("@cell", cell));
                    command.Parameters["@cell"].Value = cell;

                    command.Parameters.Add(new OleDbParameter("@web", web));
                    command.Parameters["@web"].Value = web;

                    command.Parameters.Add(new OleDbParameter("@email", email));
                    command.Parameters["@email"].Value = email;

                    command.Parameters.Add(new OleDbParameter("@fax", fax));
                    command.Parameters["@fax"].Value = fax;

                    command.Parameters.Add(new OleDbParameter("@streetAdd",streetAdd));
                    command.Parameters["@streetAdd"].Value = streetAdd;

                    command.Parameters.Add(new OleDbParameter("@city",city));
                    command.Parameters["@city"].Value = city;

                    command.Parameters.Add(new OleDbParameter("@code", code));
                    command.Parameters["@code"].Value = code;

                    // Catagory and the name columns are written only here; updateContact changes
                    // neither of them.
                    command.Parameters.Add(new OleDbParameter("@Catagory", catagory));
                    command.Parameters["@Catagory"].Value = catagory;

                    //open connection

                    con.Open();
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(ex.Message);
                }
            }
        }

        /// <summary>
        /// This method updates the details of the contact
        /// with the given Record Number
        /// </summary>
        /// <param name="recNr">Record Number</param>
        /// <param name="phoneW">Contact Work Telephone Number</param>
        /// <param name="phoneH">Contact Home Telephone Number</param>
        /// <param name="cell">contact Cell Number</param>
        /// <param name="web">Contact Webpage</param>
        /// <param name="email">Contact Email Address</param>
        /// <param name="fax">Contact Fax Number</param>
        /// <param name="streetAdd">Contact Street Address</param>
        /// <param name="city">Contact City/Town</param>
        /// <param name="code">Zip/Postal Code</param>
        public void updateContact(int recNr, string phoneW, string phoneH, string cell, 
                                  string web, string email, string fax, string streetAdd, string city, string code)
        {
            using (OleDbConnection con = new OleDbConnection(connString))
            {
                
                // recNr is an int, so it is concatenated as a plain integer literal, e.g. 7 gives
                // "WHERE RecNumber=7". The nine SET placeholders are bound by position in the
                // order they appear here.
                string SQLUpdate = "UPDATE tbl_Contact SET PhoneH=@phoneH" +
                                                          ",PhoneW=@phoneW" +
                                                          ",Cell=@cell" +
                                                          ",Email=@email" +
                                                          ",Fax=@fax" +
                                                          ",Webpage=@web" +
                                                          ",StreetAdd=@streetAdd" +
                                                          ",City=@city" +
                                                          ",Code=@code" +
                                                          " WHERE RecNumber="+ recNr;
                try
                {
                    // The connection is opened before the command is built; this works because
                    // Open only has to come before ExecuteNonQuery.
                    con.Open();
                    OleDbCommand command = new OleDbCommand();
                    command.CommandText = SQLUpdate;
                    command.Connection = con;
                    // The AddWithValue order follows the SET list (PhoneH, PhoneW, Cell, Email,
                    // Fax, Webpage, StreetAdd, City, Code), not the method's parameter order. A
                    // null argument is bound as an empty string, so the column is set to an empty
                    // string rather than the parameter being left without a value.
                    command.Parameters.AddWithValue("@phoneH", phoneH ?? string.Empty);
                    command.Parameters.AddWithValue("@phoneW", phoneW ?? string.Empty);
                    command.Parameters.AddWithValue("@cell", cell ?? string.Empty);
                    command.Parameters.AddWithValue("@email", email ?? string.Empty);
                    command.Parameters.AddWithValue("@fax", fax ?? string.Empty);
                    command.Parameters.AddWithValue("@web", web ?? string.Empty);
                    command.Parameters.AddWithValue("@streetAdd", streetAdd ?? string.Empty);
                    command.Parameters.AddWithValue("@city", city ?? string.Empty);
                    command.Parameters.AddWithValue("@code", code ?? string.Empty);
                    // When no contact has this RecNumber, zero rows are affected; the count is not
                    // checked, so that case raises no error.
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(ex.Message);
                }
            }
        }

        /// <summary>
        /// This method deletes a record....
        /// </summary>
        /// <param name="recNr">The Record Number associated with each record in the Database</param>
        public void deleteContact(int recNr)
        {
            using (OleDbConnection con = new OleDbConnection(connString))
            {              
                // Only RecNumber is matched, with no userID condition. A number that matches no
                // row deletes nothing and raises no error.
                string SQLDelete = "DELETE FROM tbl_Contact WHERE RecNumber= " + recNr;
                try
                {
                    con.Open();
                    OleDbCommand command = new OleDbCommand();
                    command.CommandText = SQLDelete;
                    command.Connection = con;
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(ex.Message);
                }
            }
        }
        /// <summary>
        /// This method gets the full names of a user's contacts
        /// </summary>
        /// <param name="userID">UserID is used as a parameter to tie the contact to a 
        /// particular the user....This is the user loged in on the applcation</param>
        /// <returns>A list of the contacts' full names</returns>
        public ArrayList getUserContacts(int userID)
        {
            using (OleDbConnection con = new OleDbConnection(connString))
            {
                // Unlike the adapter-based reads, a data reader needs the connection opened
                // explicitly.
                con.Open();
                //connection open.........

                string cmd = "SELECT  FName +' '+LName AS FullName,RecNumber FROM tbl_Contact WHERE userID = "+userID+" ORDER BY FName";
                // The query joins FName, a space and LName into FullName and sorts by FName.
                // RecNumber is selected, but only FullName is copied into the list, so callers get
                // names such as "Ann Lee" and no record numbers.
                OleDbCommand command = new OleDbCommand(cmd, con);
                OleDbDataReader reader = command.ExecuteReader();
                ArrayList allContacts = new ArrayList();
                while (reader.Read())
                {
                    // Convert.ToString turns a DBNull FullName into an empty string instead of
                    // throwing.
                    allContacts.Add(Convert.ToString(reader["FullName"]));
                }
                // The reader is closed before returning; the using block then closes the
                // connection.
                reader.Close();
                return allContacts;
            }
        }

        /// <summary>
        /// Returns one row per contact of the user, with a combined Fullname column and RecNumber.
        /// There is no ORDER BY, so the query does not fix the row order.
        /// </summary>
        public DataTable getAllContacts(int userID)
        {
            using (OleDbConnection con = new OleDbConnection(connString))
            {
                OleDbCommand command = new OleDbCommand("SELECT FName +' '+ LName AS " +
                    "Fullname ,PhoneH,PhoneW,Cell,Email,Fax,Webpage,StreetAdd,City,Code,RecNumber FROM tbl_Contact WHERE userID = @userID", con);
                command.Parameters.AddWithValue("@userID", userID);
                DataTable dt = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter(command);
                da.SelectCommand = command;
                da.Fill(dt);

                return dt;
            }
        }

        /// <summary>
        /// Finds a contact by the same FName + ' ' + LName form that the list methods return, so a
        /// name taken from those lists can be passed straight back. Example: "Ann Lee" matches
        /// FName "Ann" and LName "Lee".
        /// </summary>
        public clsContact getContacts(int userID, string fullname)
        {
            using (OleDbConnection con = new OleDbConnection(connString))
            {
                con.Open();

                string cmd = "SELECT  FName,LName,PhoneH,PhoneW,Cell,Email,Fax,Webpage,StreetAdd,City,Code" +
                             " FROM tbl_Contact WHERE FName +' '+ LName = @fullname AND userID = @userID";
               
                OleDbCommand command = new OleDbCommand(cmd, con);
                // The parameters are added as @fullname then @userID, matching their order in the
                // WHERE clause.
                command.Parameters.AddWithValue("@fullname", fullname ?? string.Empty);
                command.Parameters.AddWithValue("@userID", userID);
                
                // SingleRow limits the read to one row, so when two contacts of the user share a
                // full name, only the first one returned is used.
                OleDbDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow);

                // No match returns null, so callers must check the result before using it.
                if (!reader.Read())
                {
                    reader.Close();
                    return null;
                }

                // The arguments follow the constructor's order (first name, surname, home phone,
                // work phone, ...). RecordNumber is not selected, so it stays 0 on the returned
                // object.
                clsContact _contact = new clsContact(Convert.ToString(reader["FName"]), Convert.ToString(reader["LName"]),
                                   Convert.ToString(reader["PhoneH"]),
                                   Convert.ToString(reader["PhoneW"]),
                                   Convert.ToString(reader["Cell"]),
                                   Convert.ToString(reader["Email"]),
                                   Convert.ToString(reader["Fax"]),
                                   Convert.ToString(reader["Webpage"]),
                                   Convert.ToString(reader["StreetAdd"]),
                                   Convert.ToString(reader["City"]),
                                   Convert.ToString(reader["Code"]));
                    
                    reader.Close();

                    return _contact;
            }
        }
        public ArrayList getUserContactsBySearching(int userID, string fname)
        {
            using (OleDbConnection con = new OleDbConnection(connString))
            {
                con.Open();
                //connection open.........

                string cmd = "SELECT  FName+ ' ' +LName AS FullName,RecNumber FROM tbl_Contact WHERE FName LIKE @fname AND userID = @userID ORDER BY FName";
                OleDbCommand command = new OleDbCommand(cmd, con);
                // Appending % turns this into a starts-with match on the first name. "Jo" becomes
                // "Jo%" and matches "John" and "Joan"; an empty or null fname becomes "%" and
                // returns every contact of the user whose FName is not null.
                command.Parameters.AddWithValue("@fname", fname + "%");
                command.Parameters.AddWithValue("@userID", userID);
                OleDbDataReader reader = command.ExecuteReader();
                ArrayList allContacts = new ArrayList();
                while (reader.Read())
                {
                    allContacts.Add(Convert.ToString(reader["FullName"]));
                }
                reader.Close();
                return allContacts;
            }
        }
        /// <summary>
        /// Lists contacts whose Catagory equals the given value exactly. A null category is bound
        /// as an empty string, so it matches only rows whose Catagory is empty.
        /// </summary>
        public ArrayList getUserContactsCAT(int userID, string catagory)
        {
            using (OleDbConnection con = new OleDbConnection(connString))
            {
                con.Open();
                //connection open.........

                string cmd = "SELECT  FName +' '+LName AS FullName,RecNumber FROM tbl_Contact WHERE Catagory=@catagory AND userID= "+ userID+" ORDER BY FName";
                OleDbCommand command = new OleDbCommand(cmd, con);
                command.Parameters.AddWithValue("@catagory", catagory ?? string.Empty);
                OleDbDataReader reader = command.ExecuteReader();
                ArrayList allContacts = new ArrayList();
                while (reader.Read())
                {
                    allContacts.Add(Convert.ToString(reader["FullName"]));
                }
                reader.Close();
                return allContacts;
            }
        }

        /// <summary>
        /// Combines the starts-with name match with the exact category match. Unlike the other list
        /// methods it has no ORDER BY, so the query does not fix the order of the result.
        /// </summary>
        public ArrayList getUserContactsCATandName(int userID, string catagory, string name)
        {
            using (OleDbConnection con = new OleDbConnection(connString))
            {
                con.Open();
                //connection open.........

                string cmd = "SELECT  FName +' '+LName AS FullName,RecNumber FROM tbl_Contact WHERE FName LIKE @name AND Catagory=@catagory AND userID= "+ userID;
                OleDbCommand command = new OleDbCommand(cmd, con);
                // @name and @catagory are added in the order they appear in the WHERE clause;
                // userID is concatenated as an integer literal and has no parameter.
                command.Parameters.AddWithValue("@name", name + "%");
                command.Parameters.AddWithValue("@catagory", catagory ?? string.Empty);
                OleDbDataReader reader = command.ExecuteReader();
                ArrayList allContacts = new ArrayList();
                while (reader.Read())
                {
                    allContacts.Add(Convert.ToString(reader["FullName"]));
                }
                reader.Close();
                return allContacts;
            }
        }
    }
}
