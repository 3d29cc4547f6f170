/*
 * Plain data holders with public fields for loans and the payments, installments and delays linked
 * to them. None of them read or write the database themselves. LoanNode also holds four untyped
 * lists for its related records. DelayInsertNode has the same fields as DelayNode except GUID.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace DataAccess
{
    public class LoanNode
    {
        public Guid GUID;
        public Int32 Number;
        public Guid EmpGUID;
        public Guid TypeGUID;
        public Guid ParamGUID;
        public double Value;
        public Int32 CalcType;
        public Guid StartMonth;
        public double MonthPayment;
        public string Notes;
        public ArrayList payments;
        public ArrayList delays;
        public ArrayList installments;
        public ArrayList extraValues;
        public double Mergelastpayment;
        public double closed;
        public DateTime Date;
        /// <summary>
        /// The constructor creates all four lists, so code that adds to payments, delays,
        /// installments or extraValues can do so without a null check. The other fields keep their
        /// defaults until a caller sets them: Guid.Empty, 0, null, or DateTime.MinValue.
        /// </summary>
        public LoanNode()
        {
            payments = new ArrayList();
            delays = new ArrayList();
            installments = new ArrayList();
            extraValues = new ArrayList();
        }
    }
    public class param_loan
    {
        public Guid Param_GUID;
        public double Payment_Value;
        public string Note;
        public double mergelastpayment;
        public double LoanValue;
        public param_loan()
        {
        }
    }
    public class PaymentNode
    {
        public Guid GUID;
        public Int32 Number;
        public Guid LoanGUID;
        public Guid MonthGuid;
        public DateTime Date;
        public double Value;
        public string Notes;
    }
    public class InstallmentNode
    {
        public Guid GUID;
        public Int32 Number;
        public Guid LoanGUID;
        public Guid MonthGUID;
        public double Value;
        public string Notes;
    }
    public class DelayNode
    {
        public Guid GUID;
        public Guid LoanGUID;
        public Guid EmpGUID;
        public Guid LoanType;
        public DateTime Date;
        public Guid MonthGUID;
        public string Notes;
        public Int32 Number;
    }
    /// <summary>
    /// Unlike DelayNode, this has no GUID field, so it can be filled before any row identifier
    /// exists.
    /// </summary>
    public class DelayInsertNode
    {
        public Guid EmpGUID;
        public Guid LoanGUID;
        public Guid LoanType;
        public Guid MonthGUID;
        public DateTime Date;
        public string Notes;
        public Int32 Number;
    }
}
