/*
 * Holds a status's string ID, its display name and an Enabled flag, which is false until it is
 * set.
 */
using System;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class StatusDescriptor
	{
		public StatusDescriptor(String id, String name)
		{
			ID = id;
			Name = name;
		}

		public StatusDescriptor()
		{
		}

		public String ID { get; set; }

		public String Name { get; set; }

		public Boolean Enabled { get; set; }
	}
}
