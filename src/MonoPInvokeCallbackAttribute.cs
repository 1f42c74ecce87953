/*
 * An empty sealed attribute whose constructor takes a Type and stores nothing.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute(Type type)
	{

	}
}
