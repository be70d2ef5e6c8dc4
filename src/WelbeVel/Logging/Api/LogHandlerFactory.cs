/*
 * Supplies ILogHandler instances through DefaultFactoryBase and reports the lowercased
 * NullLogHandler type name as its null identifier.
 */
using Assets.WelbeVel.Logging.Impl;
using WelbeVel.Common.Impl;

namespace WelbeVel.Logging.Api
{
	public class LogHandlerFactory : DefaultFactoryBase<ILogHandler>
	{
		private string _null = typeof (NullLogHandler).Name.ToLower();

		public override string GetNullIdentifier()
		{
			return _null;
		}
	}
}
