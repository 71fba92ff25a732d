/*
 * Declares the contract for an entity identified by a settable Guid id.
 */
using System;

namespace fenlarix.shared.BusinessLayer.Contracts
{
	public interface IBusinessEntity
	{
		Guid id { get; set; }
	}
}
