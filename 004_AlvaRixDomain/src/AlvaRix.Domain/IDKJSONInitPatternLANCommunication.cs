/*
 * Builds an IDKJSONInitPattern from two reset routines for LAN communication settings. The first
 * routine resets the entry for one port from its Default values, and the second resets every
 * entry. Both change the passed json object in place and return it.
 */
using AlvaRix.Utilities;
using BRIVIRIOFlux;
using Newtonsoft.Json;
using System;

namespace AlvaRix.Domain
{
    class IDKJSONInitPatternLANCommunication
    {
        public static IDKJSONInitPattern Create()
		{
			// Resets only the entries at index port for each setting, and url is not used.
			return new IDKJSONInitPattern((url, port, json) => {
				json.Mode.Param[port].Current = json.Mode.Param[port].Default;

				// Copies the four octets into the existing Current.ip array instead of replacing
				// the array.
				json.RemoteIpAdress.Param[port].Current.ip[0] = json.RemoteIpAdress.Param[port].Default.ip[0];
				json.RemoteIpAdress.Param[port].Current.ip[1] = json.RemoteIpAdress.Param[port].Default.ip[1];
				json.RemoteIpAdress.Param[port].Current.ip[2] = json.RemoteIpAdress.Param[port].Default.ip[2];
				json.RemoteIpAdress.Param[port].Current.ip[3] = json.RemoteIpAdress.Param[port].Default.ip[3];

				json.PjLink.Param[port].Current = json.PjLink.Param[port].Default;
				json.RemotePortNumber.Param[port].Current = json.RemotePortNumber.Param[port].Default;
				json.PjLinkPassWord.Param[port].Current = json.PjLinkPassWord.Param[port].Default;
				return json;
			},(url,json)=> {
                Action<dynamic> setDefault = param => {
                    param.Current = param.Default;
                };
                DynamicHelper.ForEach(json.Mode.Param, setDefault);
                // Unlike the single-port path, this assigns Default to Current as a whole value
                // instead of copying each octet.
                DynamicHelper.ForEach(json.RemoteIpAdress.Param, setDefault);
                DynamicHelper.ForEach(json.RemoteIpAdress.Param, setDefault);
                DynamicHelper.ForEach(json.RemoteIpAdress.Param, setDefault);
                DynamicHelper.ForEach(json.RemoteIpAdress.Param, setDefault);
                DynamicHelper.ForEach(json.PjLink.Param, setDefault);
                DynamicHelper.ForEach(json.RemotePortNumber.Param, setDefault);
                DynamicHelper.ForEach(json.PjLinkPassWord.Param, setDefault);
                return json;
			});
		}
    }

}
