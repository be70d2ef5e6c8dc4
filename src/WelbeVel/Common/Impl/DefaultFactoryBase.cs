using System;

namespace WelbeVel.Common.Impl
{
	/// <summary>
	/// Makes the implementation of T that an identifier names: the lower-cased name of its type.
	/// </summary>
	public abstract class DefaultFactoryBase<T> where T : class
	{
		public abstract string GetNullIdentifier();

		/// <summary>
		/// An identifier that no implementation of T has gives the null implementation.
		/// </summary>
		public T Create(string identifier)
		{
			return Find(identifier) ?? Find(GetNullIdentifier());
		}

		private static T Find(string identifier)
		{
			foreach (Type type in typeof(T).Assembly.GetTypes())
			{
				if (!type.IsAbstract && typeof(T).IsAssignableFrom(type) && type.Name.ToLower() == identifier)
				{
					return (T) Activator.CreateInstance(type);
				}
			}
			return null;
		}
	}
}
