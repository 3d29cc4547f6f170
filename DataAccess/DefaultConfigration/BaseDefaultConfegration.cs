/*
 * Carries a TimeStateItems value and three DataTables (WorkState, Attparam, ReportTemplet) for
 * subclasses to fill by overriding the fill methods, which do nothing here. The parameterless
 * constructor leaves all four null, and the other constructor stores the given references as they
 * are. Only TimeState1 is public; the other wrappers are visible to subclasses alone.
 */
using System.Data;


namespace DataAccess.DefaultConfigration
{
    public class BaseDefaultConfegration
    {
        
        protected NewDatabase.TimeStateItems TimeState;
        protected DataTable WorkState;
        protected DataTable Attparam;
        protected DataTable ReportTemplet;
        
        public NewDatabase.TimeStateItems TimeState1
        {
            get { return TimeState; }
            set { TimeState = value; }
        }
        protected DataTable WorkState1
        {
            get { return WorkState; }
            set { WorkState = value; }
        }
        protected DataTable Attparam1
        {
            get { return Attparam; }
            set { Attparam = value; }
        }
        protected DataTable ReportTemplet1
        {
            get { return ReportTemplet; }
            set { ReportTemplet = value; }
        }
       
        public BaseDefaultConfegration()
        {
            
        }

        public BaseDefaultConfegration(NewDatabase.TimeStateItems TimeState, DataTable WorkState, DataTable Attparam,
            DataTable ReportTemplet)
        {
            this.TimeState = TimeState;
            this.WorkState = WorkState;
            this.Attparam = Attparam;
            this.ReportTemplet = ReportTemplet;
        }

        /// <summary>
        /// The base versions are empty, so calling a fill method on this class leaves the stored
        /// data unchanged.
        /// </summary>
        public virtual void fillTimeState(NewDatabase.NewDataBaseInfo m_newDataBaseInfo)
        { }
        public virtual void fillWorkState(NewDatabase.NewDataBaseInfo m_newDataBaseInfo)
        { }
        public virtual void fillAttparam()
        { }

        public virtual void fillReportTemplet()
        { }
    }
}
