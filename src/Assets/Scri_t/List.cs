/*
 * Declares an empty class whose constructor takes no arguments and does nothing.
 */
using UnityEngine;

namespace Assets.Scri_t
{
	class List
	{
		public List ()
		{
		}

	}
}
