/*
 * Event-reporting base with only empty virtual methods: custom events, level start, finish and
 * fail, payments, and page start and end. A subclass reports only what it overrides.
 */
using System.Collections.Generic;

namespace Obdatec
{
	public abstract class TjBase
	{
        public virtual void init()
        { }

        public virtual void TJCustomEvent(string eventId)
        {
		}

		public virtual void TJCustomEvent(string eventId, string label)
		{
		}

		public virtual void TJCustomEvent(string eventId, Dictionary<string, string> attributes)
		{
		}

		/// <summary>
		/// duration is passed as an int alongside the attributes; the base ignores every argument.
		/// </summary>
		public virtual void TJEventValue(string eventId, Dictionary<string, string> attributes, int duration)
		{
		}

		public virtual void StartLevel(string level)
		{
		}

		public virtual void FinishLevel(string level, string score)
		{
		}

		public virtual void FailLevel(string level, string score)
		{
		}

		public virtual void TJPay(double money, double coin, int source)
		{
		}

		public virtual void TJPayAndBuy(double money, string item, int number, double price, int source)
		{
		}

		public virtual void onPageStart(string sid)
		{
		}

		public virtual void onPageEnd(string sid)
		{
		}
	}
}
