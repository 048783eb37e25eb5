/*
 * Runs a function repeatedly until a predicate accepts its result, following a RetryPolicy that
 * gives the retry count and the pause. An attempt fails either by throwing or by returning a
 * rejected result. A rejected result is wrapped in RetryOverException, so both kinds of failure
 * share one handler. After the last failed attempt, the error is rethrown, unless a completion
 * function is supplied; in that case its value is returned instead. The async forms run the same
 * loop on a thread-pool task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRIVIRIO.IO
{
    /// <summary>
    /// リトライ処理を行います。
    /// </summary>
    public class RetryExecuter
    {
        /// <summary>
        /// RetryPolicyのインスタンスを設定、取得します。
        /// </summary>
        private RetryPolicy Policy { get; set; }
        
        /// <summary>
        /// RetryExecuterのインスタンスを初期化します。
        /// </summary>
        /// <param name="policy">RetryPolicyのインスタンス</param>
        public RetryExecuter(RetryPolicy policy)
        {
            this.Policy = policy;
        }
        /// <summary>
        /// 指定した処理を実行します。処理を実行後、関数で受け取った値を引数に指定した処理を実行します。
        /// 処理に失敗、例外が起こった場合は指定したポリシーに従ってリトライを行います。
        /// </summary>
        /// <typeparam name="T">処理の戻り値</typeparam>
        /// <param name="function">実行する処理</param>
        /// <param name="predicate">関数で受け取った結果が成功したことを判定する処理</param>
        /// <param name="errorAction">処理に失敗した際の処理</param>
        /// <param name="compleateAction">指定回数リトライ後の処理</param>
        /// <returns>処理の戻り値</returns>
        public T Execute<T>(Func<T> function, Predicate<T> predicate ,Action<T> errorAction, Func<T> compleateAction = null)
        {
            // The loop makes RetryCount + 1 attempts. With RetryCount 2 and WaitTime 500, i takes
            // the values 0, 1 and 2, with two 500 ms pauses, so at least one second passes before
            // the last attempt fails.
            for(var i = 0; i <= this.Policy.RetryCount; i++)
            {
                try
                {
                    var result = function();

                    // An exception thrown by the predicate lands in the same catch and is retried
                    // like any other failure.
                    if (predicate(result)) return result;
                    
                    // Throwing sends a rejected result through the same catch as a thrown error.
                    // On the final attempt, the caller receives this exception, with the last
                    // result in Result.
                    throw new RetryOverException(result);                    
                }
                catch(Exception ex)
                {
                    // On the last attempt without compleateAction, the current exception reaches
                    // the caller; it is either RetryOverException or the function's own. With
                    // compleateAction, the loop ends and compleateAction supplies the return
                    // value.
                    if (this.Policy.RetryCount <= i && compleateAction is null) throw;
                    if (this.Policy.RetryCount <= i) break;
                    // This blocks the calling thread. Under ExecuteAsync, a thread-pool thread is
                    // held for the whole pause.
                    Thread.Sleep(Policy.WaitTime);                 
                }
            }

            // Every iteration returns, rethrows, breaks or continues, so this default is reached
            // only when RetryCount is negative and the loop never runs.
            if (compleateAction is null) return default(T);

            return compleateAction();
        }
        /// <summary>
        /// 指定した処理を実行します。処理を実行後、関数で受け取った値を引数に指定した処理を実行します。
        /// 処理に失敗、例外が起こった場合は指定したポリシーに従ってリトライを行います。
        /// </summary>
        /// <typeparam name="T">処理の戻り値</typeparam>
        /// <param name="function">実行する処理</param>
        /// <param name="predicate">関数で受け取った結果が成功したことを判定する処理</param>
        /// <param name="errorAction">処理に失敗した際の処理</param>
        /// <param name="compleateAction">指定回数リトライ後の処理</param>
        /// <returns>処理の戻り値</returns>
        public async Task<T> ExecuteAsync<T>(Func<T> function, Predicate<T> predicate, Action<T> errorAction, Func<T> compleateAction = null)
        {
            // Task.Run moves the blocking loop off the caller's thread. Its exceptions surface
            // when the returned task is awaited.
            return await Task.Run<T>(() => { return this.Execute<T>(function, predicate, errorAction, compleateAction); });
        }
        /// <summary>
        /// 指定した処理を実行します。処理を実行後、関数で受け取った値を引数に指定した処理を実行します。
        /// 処理に失敗、例外が起こった場合は指定したポリシーに従ってリトライを行います。
        /// </summary>
        /// <typeparam name="T">処理の戻り値</typeparam>
        /// <param name="function">実行する処理</param>
        /// <param name="predicate">関数で受け取った結果が成功したことを判定する処理</param>
        /// <param name="compleateAction">指定回数リトライ後の処理</param>
        /// <returns>処理の戻り値</returns>
        public T Execute<T>(Func<T> function, Predicate<T> predicate, Func<T> compleateAction = null)
        {
            // This overload follows the same retry and rethrow rules as the one above but takes no
            // error action.
            for (var i = 0; i <= this.Policy.RetryCount; i++)
            {
                try
                {
                    var result = function();

                    if (predicate(result)) return result;
                   
                    throw new RetryOverException(result);
                }
                catch (Exception ex)
                {
                    if (this.Policy.RetryCount <= i && compleateAction is null) throw;
                    if (this.Policy.RetryCount <= i) break;

                    Thread.Sleep(Policy.WaitTime);
                }
            }

            if (compleateAction is null) return default(T);

            return compleateAction();
        }
        /// <summary>
        /// 指定した処理を実行します。処理を実行後、関数で受け取った値を引数に指定した処理を実行します。
        /// 処理に失敗、例外が起こった場合は指定したポリシーに従ってリトライを行います。
        /// </summary>
        /// <typeparam name="T">処理の戻り値</typeparam>
        /// <param name="function">実行する処理</param>
        /// <param name="predicate">関数で受け取った結果が成功したことを判定する処理</param>
        /// <param name="compleateAction">指定回数リトライ後の処理</param>
        /// <returns>処理の戻り値</returns>
        public async Task<T> ExecuteAsync<T>(Func<T> function, Predicate<T> predicate, Func<T> compleateAction = null)
        {
            return await Task.Run(() => { return this.Execute(function, predicate, compleateAction); });
        }
    }
    /// <summary>
    /// リトライを含めたExecuterのポリシーを表します。
    /// </summary>
    public class RetryPolicy
    {
        /// <summary>
        /// リトライ総数を取得します。
        /// </summary>
        public int RetryCount { get; private set; }
        /// <summary>
        /// リトライの間隔[ms]を取得します。
        /// </summary>
        public int WaitTime { get; private set; }

        /// <summary>
        /// 指定したパラメータを基にRetryPolicyのインスタンスを初期化します。
        /// </summary>
        /// <param name="retryCount">リトライ総数</param>
        /// <param name="waitTime"> リトライの間隔[ms]</param>
        public RetryPolicy(int retryCount, int waitTime)
        {
            // Neither value is validated. A negative count means no attempt is made at all.
            // WaitTime goes straight to Thread.Sleep, which treats -1 as an infinite wait and
            // rejects other negative values.
            this.RetryCount = retryCount;
            this.WaitTime = waitTime;
        }
    }

    public class RetryOverException : Exception
    {
        /// <summary>
        /// The result is typed as object, so callers cast it back to the function's result type, as
        /// BRIVIRIOClient does with MessageResult.
        /// </summary>
        public object Result { get; private set; }
         
        public RetryOverException(object result)
        {
            this.Result = result;

        }
    }
}
