using System;
using System.Security.Cryptography;

namespace AlvaRix.Domain
{
    /// <summary>
    /// 『무엇에 대한 초기화 패턴인지』
    /// 주어진 json 객체 내의 '사이즈(들)' 을 초기화해주는 패턴을 생산하는 클래스
    /// </summary>
    internal class IDKJSONInitPatternSize
    {
        /// <summary>
        /// 주어진 port의 'param'을 '주어진 초기화값'으로 초기화해주는 '초기화 함수'와
        /// 모든 'param'을 '동일하게 주어진 초기화값'으로 초기화해주는 '초기화 함수' 두개를 
        /// 주입한 JSON 초기화 패턴 생산 함수
        /// </summary>
        /// <param name="initValue">초기화값. default는 10000.</param>
        /// <returns>
        /// 주어진 port의 'param'을 초기화하는 '초기화 함수',
        /// 모든 'param'을 초기화하는 '초기화 함수'
        /// </returns>
        public static IDKJSONInitPattern Create(int initValue = 10000)
        {
            // Every Number entry is set at the same port, so each must have a Param at that index.
            Func<string, int, dynamic, dynamic> initCurrentValueMethod = (url, port, json) =>
            {
                // In the resolution link patterns a value of 10000 scales to the full resolution.
                // For example, 10000 * 1920 / 10000 = 1920.
                foreach (var data in json.Number)
                {
                    data.Param[port].Current = initValue;
                }
                
                return json;
            };
            Func<string, dynamic, dynamic> initCurrentValueAllPortsMethod = (url, json) =>
            {
                foreach (var data in json.Number)
                {
                    foreach (var param in data.Param)
                    {
                        param.Current = initValue;
                    }
                }

                return json;
            };

            return new IDKJSONInitPattern(initCurrentValueMethod, initCurrentValueAllPortsMethod);

        }

        /// <summary>
        /// 주어진 port의 'param'을 'port별 초기화값'으로 초기화해주는 '초기화 함수'와
        /// 모든 'param'을 '순번별 초기화값'으로 초기화해주는 '초기화 함수' 두개를 
        /// 주입한 JSON 초기화 패턴 생산 함수
        /// </summary>
        /// <param name="initValueFunc">초기화값. port값별 세분화 제공 시 필요.</param>
        /// <returns>
        /// 주어진 port의 'param'을 초기화하는 '초기화 함수',
        /// 모든 'param'을 초기화하는 '초기화 함수'
        /// </returns>
        public static IDKJSONInitPattern Create(Func<int, int> initValueFunc)
        {
            Func<string, int, dynamic, dynamic> initCurrentValueMethod = (url, port, json) =>
            {
                foreach (var data in json.Number)
                {
                    // initValueFunc is called once per Number entry with the port, so all entries
                    // at one port get the same value.
                    data.Param[port].Current = initValueFunc(port);
                }

                return json;
            };
            Func<string, dynamic, dynamic> initCurrentValueAllPortsMethod = (url, json) =>
            {
                foreach (var data in json.Number)
                {
                    // seqNum restarts for each Number entry, so Param[k] gets initValueFunc(k).
                    // This matches calling the per-port initializer with port k.
                    var seqNum = 0;
                    foreach (var param in data.Param)
                    {
                        param.Current = initValueFunc(seqNum);
                        seqNum++;
                    }
                }

                return json;
            };

            return new IDKJSONInitPattern(initCurrentValueMethod, initCurrentValueAllPortsMethod);
        }
    }
}
