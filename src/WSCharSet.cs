/*
 * Pairs a character-set uID value with a display name, and ToString returns that name.
 */
using System;

namespace MiriVio
{
	public class WSCharSet
	{
		public WRECOG_CharSet uID;
        public String Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
	}
}
