/*
 * A typed list of TimeTrace objects built on CollectionBase, whose Add and indexer cast to and
 * from TimeTrace.
 */
namespace DataAccess
{
	/// <summary>
	/// Summary description for TimeTraceColl.
	/// </summary>
	public class TimeTraceColl : System.Collections.CollectionBase 
	{
		public void Add(TimeTrace t)
		{
			base.List.Add(t);
		}

		public TimeTrace this[int index]
		{
			get
			{
				return (TimeTrace)List[index];
			}
			set
			{
				List[index ] = value ;
			}
		}
	}
}
