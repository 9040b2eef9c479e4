// Stand-in for the store's billing service (the platform payment SDK the game hands its purchases
// to). There is no store here: every payment is answered unpaid. Only a test's own call to
// AnswerForTest may make it answer otherwise.
using System.Collections.Generic;

namespace Billing
{
	public enum PaymentAnswer
	{
		Unpaid,
		Paid,
	}

	public static class BillingService
	{
		static PaymentAnswer s_Answer = PaymentAnswer.Unpaid;
		static readonly List<string> s_Requests = new List<string>();

		/// <summary>
		/// Asks the store to take a payment; the stand-in logs it and gives its one answer.
		/// </summary>
		public static PaymentAnswer RequestPayment(string product, string order)
		{
			s_Requests.Add(product + " " + order);
			System.Console.WriteLine("[Billing] payment requested: " + product + " " + order + " -> " + s_Answer);
			return s_Answer;
		}

		/// <summary>
		/// The payments asked for so far, as "product order".
		/// </summary>
		public static List<string> Requests
		{
			get { return s_Requests; }
		}

		/// <summary>
		/// For tests only: the answer the stand-in gives from now on.
		/// </summary>
		public static void AnswerForTest(PaymentAnswer answer)
		{
			s_Answer = answer;
		}
	}
}
