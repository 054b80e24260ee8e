/*
 * Extension helpers that lift a value into Maybe and chain calls that skip the evaluator once a
 * null or empty step is reached.
 */
using System;

public static class MaybeUtils
{
    public static Maybe<T> ToMaybe<T>(this T in_this)
    {
       return in_this == null ? Maybe<T>.None() : Maybe<T>.Some( in_this );
    }

    public static TResult Then<TArg, TResult>( this TArg in_this, Func<TArg, TResult> in_evaluator )
    {
        // With a plain value, null short-circuits to default(TResult), for example null for a
        // reference result or 0 for an int.
        return in_this == null 
            ? default( TResult ) 
            : in_evaluator( in_this );
    }

    public static Maybe<TResult> Then<TArg, TResult>(
        this Maybe<TArg> in_this, 
        Func<TArg, Maybe<TResult>> in_evaluator )
    {
        return in_this.HasValue() 
            ? in_evaluator( in_this.GetValue() ) 
            : Maybe<TResult>.None();
    }

    public static Maybe<TResult> Then<TArg, TResult>(
        this Maybe<TArg> in_this,
        Func<TArg, TResult> in_evaluator )
    {
        return in_this.HasValue() 
            ? in_evaluator( in_this.GetValue() ).ToMaybe() 
            : Maybe<TResult>.None();
    }
}
