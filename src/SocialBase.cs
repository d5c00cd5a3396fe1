/*
 * Social backend base in which login, user info and share are empty virtuals for a platform
 * subclass to override.
 */
using System.Collections.Generic;

namespace Obdatec
{
	public abstract class SocialBase
	{
        public virtual void init()
        {
        }

		public virtual void Login(int type)
		{
		}
        public virtual void GetUserInfo(int type)
        { 
        }

        public virtual void Share(Dictionary<string, string> attributes)
		{
		}
	}
}
