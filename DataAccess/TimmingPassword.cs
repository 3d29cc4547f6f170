/*
 * Derives an hourly numeric code from a login name and time, turns that code into a password
 * string the same way, and checks a given password by recomputing it from the code.
 */
using System;
using System.Text;

namespace DataAccess
{
	public class TimmingPassword
	{
		//取用户登录名，加上年月日小时合成字符串，由其UTF8字节算出64位码
		public static long GetCodeOfUserAndTime(string loginName,DateTime time)
		{
			string NewCode=loginName+time.Year.ToString()+time.Month.ToString()+time.Day.ToString()+time.Hour.ToString();
			byte[] CodeBytes=System.Text.Encoding.UTF8.GetBytes(NewCode);
			long code=0;
			for(int i=CodeBytes.Length-1;i>=0;i--)
				code=code+(CodeBytes[i])*1317;
			return code;
		}

		public static string GetPasswordOfCode(long Code)
		{
			// Example: Code 12 gives digit bytes 49 and 50, so (49+50)*1317 = 130383, returned as
			// "130383".
			byte[] CodeBytes=System.Text.Encoding.UTF8.GetBytes(Code.ToString());
			long code=0;
			for(int i=CodeBytes.Length-1;i>=0;i--)
				code=code+(CodeBytes[i])*1317;
			return code.ToString();
		}

		public static bool VerifyCodePassword(long Code,string password)
		{
			if(GetPasswordOfCode(Code)==password)
				return true;
			else
				return false;
		}
	}
}
