/*
 * Declares a BaseClass subclass whose only member is an empty constructor.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DataAccess
{
    public class EmployeeTreeSearch : BaseClass
    {
        public EmployeeTreeSearch()
        { }
    }
}
