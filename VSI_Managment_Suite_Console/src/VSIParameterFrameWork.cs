/*
 * Parses command-line arguments against a list of switch definitions. The constructor first
 * derives the allowed range for the argument count, then checks the count and matches each
 * definition against the arguments. Matched switches are stored by name, and their values are
 * written into the shared definitions. Callers then query CheckArguments, ParameterExists and
 * GetParamValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VSI_Managment_Suite_Console
{
    public class VSIParameterFrameWork
    {
        private readonly String[] _arguments;
        /// <summary>
        /// Matched switches keyed by name without the leading character; only these count as given.
        /// </summary>
        private readonly Dictionary<String,VSIParam> _params = new Dictionary<String,VSIParam>();
        private readonly List<VSIParam> _vsiParams = new List<VSIParam>();

        private int _minArgumentCount;
        private int _maxArgumentCount;

        public VSIParameterFrameWork(String[] arguments, List<VSIParam> vsiParams)
        {
            _arguments = arguments;
            // The caller's list is kept by reference, so values parsed below also appear in the
            // caller's definitions.
            _vsiParams = vsiParams;
            // The range must be computed before ParseParams, which checks the count against it.
            CountCorrectArgumentCount();
            ParseParams();
        }

        private void CountCorrectArgumentCount()
        {
            // Example: with one required value switch and one optional value switch, min is 1*2 =
            // 2 and max is 2*2 = 4, because a switch with a value uses two arguments and one
            // without uses one.
            _minArgumentCount = _vsiParams.Count(vsiParam => vsiParam.IsRequired && vsiParam.HasValue)*2; //Requeired Params With Values
            _minArgumentCount += _vsiParams.Count(vsiParam => vsiParam.IsRequired && !vsiParam.HasValue); //Requeired Params No Values
            _maxArgumentCount = _vsiParams.Count(vsiParam => vsiParam.HasValue)*2; //All Params With Values
            _maxArgumentCount += _vsiParams.Count(vsiParam => !vsiParam.HasValue); //All Params Without Values
        }

        private void ParseParams()
        {
            // Only the count is checked here. Two arguments that name no switch pass; CheckArguments
            // then finds the required switch missing.
            if (_minArgumentCount > _arguments.Length || _arguments.Length > _maxArgumentCount)
            {
                throw new Exception("Incorect number of arguments");
            }

            foreach (VSIParam vsiParam in _vsiParams)
            {
                for (int i = 0; i < _arguments.Length; i++)
                {
                    // The first character of each argument, such as a dash, is dropped before
                    // comparing, so any leading character matches; the comparison is
                    // case-sensitive.
                    if (vsiParam.Name.Equals(_arguments[i].Substring(1)))
                    {
                        if (!vsiParam.HasValue)
                        {
                            _params.Add(_arguments[i].Substring(1), vsiParam);
                        }
                        else
                        {
                            vsiParam.Value = _arguments[i + 1];
                            _params.Add(_arguments[i].Substring(1), vsiParam);
                            // Skips the value argument so it is not compared as a switch name.
                            i++;
                        }
                    }
                }
            }          
        }

        public Boolean CheckArguments()
        {
            // Returns true when a required switch is missing, so true means the arguments are not
            // usable.
            return _vsiParams.Any(vsiParam => vsiParam.IsRequired && !_params.ContainsKey(vsiParam.Name));
        }

        public String GetParamValue(String param)
        {
            if (!_params.ContainsKey(param))
            {
                // An absent switch yields an empty string rather than null.
                return "";
            }

            return _params[param].Value;
        }

        public Boolean ParameterExists(String paramName)
        {
            return _params.ContainsKey(paramName);
        }

        public String[] GetHelp()
        {
            // Lists help only for the switches that were given, not for every defined one.
            String[] help = new String[_params.Count];
            int i = 0;
            foreach (VSIParam vsiParam in _params.Values)
            {
                help[i] = vsiParam.HelpLine;
                i++;
            }
            return help;
        }
    }
}
