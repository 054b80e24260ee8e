/*
 * Wraps an optional value: Some holds a non-null T and None holds nothing, and callers branch with
 * HasValue, Select or Match instead of null checks; equality treats two Nones as equal and
 * compares held values with Equals.
 */
using System;

public struct Maybe<T>
{
	private readonly T m_value;
	private readonly bool m_hasValue;
	
	private Maybe( T in_value )
	{
		m_value = in_value;
		// For a null reference, Some yields the same empty state as None; a non-nullable value
		// type never compares equal to null, so it always counts as present.
		m_hasValue = !( m_value == null );
	}
	
	public static Maybe<T> None()
	{
		return new Maybe<T>();
	}
	
	public static Maybe<T> Some( T in_value )
	{
		return new Maybe<T>( in_value );
	}
	
	public bool HasValue()
	{
		return m_hasValue;
	}
	
	/// <summary>
	/// Returns default(T) when empty, so check HasValue first or use GetValueOrDefault.
	/// </summary>
	public T GetValue()
	{
		return m_value;
	}
	
	public T GetValueOrDefault( T in_default )
	{
		return (HasValue()) ? m_value : in_default;
	}
	
	public void Select( Action<T> in_action )
	{
		if( HasValue() )
		{
			in_action( m_value );
		}
	}
	
	public Maybe<TOut> Select<TOut>( Func<T, TOut> in_action )
	{
		return ( HasValue() ) 
			? Maybe<TOut>.Some( in_action( m_value ) )
				: Maybe<TOut>.None();
	}
	
	public void Match( Action<T> in_ifHasValue, Action in_ifHasNoValue )
	{
		if( HasValue() )
		{
			in_ifHasValue( m_value );
		}
		else
		{
			in_ifHasNoValue();
		}
	}
	
	public TOut Match<TOut>( Func<T, TOut> in_ifHasValue, Func<TOut> in_ifHasNoValue )
	{
		return ( HasValue() ) ? in_ifHasValue( m_value ) : in_ifHasNoValue();
	}
	
	public override bool Equals( object in_other )
	{
		if( in_other == null || !( in_other is Maybe<T> ) )
		{
			return false;
		}
		
		var other = (Maybe<T>)in_other;
		return HasValue() == other.HasValue() && ( !HasValue() || GetValue().Equals( other.GetValue() ) );
	}
	
	public bool Equals( Maybe<T> in_other )
	{
		return HasValue() == in_other.HasValue() && ( !HasValue() || GetValue().Equals( in_other.GetValue() ) );
	}
	
	public override int GetHashCode()
	{
		// Every empty Maybe hashes to 0, matching its equality with any other empty one.
		return ( HasValue() ) ? m_value.GetHashCode() : 0;
	}
	
	public override string ToString()
	{
		return ( HasValue() ) ? "Value: " + GetValue() : "None";
	}
	
	public static bool operator==( Maybe<T> in_a, Maybe<T> in_b )
	{
		if( ReferenceEquals( in_a, in_b ) )
		{
			return true;
		}
		
		return in_a.Equals( in_b );
	}
	
	public static bool operator!=( Maybe<T> in_a, Maybe<T> in_b )
	{
		return !( in_a == in_b );
	}
}
