/*
 * Holds an ordered list of validators and runs them in turn in ValidateAll. It sorts each
 * validator that raised an error or a warning into the Errors and Warnings lists, which callers
 * read afterwards. The result is false as soon as any validator flagged an error. Only warnings
 * leave it true.
 */
using System.Collections.Generic;


using Login.Validation;

namespace Login.StartTest.Validation
{
    public class ValidationManager
    {
        /// <summary>
        /// Both lists are assigned only in ValidateAll, so IsErrors, IsWarnings, Errors and
        /// Warnings need ValidateAll to have run first.
        /// </summary>
        List<IValidator> errors;
        List<IValidator> warnings;

        List<AbstractValidator> validatorList = new List<AbstractValidator>();

        public ValidationManager() : this(true) { }

        /// <summary>
        /// Create a new ValidationManager and initialize it with the systemwide Validators.
        /// </summary>
        /// <param name="bAll">Should the manager be initialize with the systemwide Validators?</param>
        public ValidationManager(bool bAll)
        {
            // With bAll false only the CSV and mashup checks run. With true the order is capacity,
            // office, CSV, then mashup.
            if (bAll)
            {
                this.validatorList.Add(new CapacityValidator());
                this.validatorList.Add(new OfficeValidator());
            }
            this.validatorList.Add(new CsvFileValidator());
            this.validatorList.Add(new MashupValidator());
        }


        /// <summary>
        /// Call the Validate Methode for all added validators.
        /// </summary>
        public bool ValidateAll()
        {
            errors = new List<IValidator>();
            warnings = new List<IValidator>();
            bool ok = true;

            foreach (AbstractValidator validator in this.validatorList)
            {
                // Resets flags and message left over from an earlier run, so a validator that now
                // passes is not reported again.
                validator.Clear();
                bool result = validator.Validate();

                // The two checks are independent, so a validator that set both flags appears in
                // both lists. Only errors make the result false.
                if (validator.IsError)
                {
                    ok = false;
                    errors.Add(validator);
                }
                if (validator.IsWarning)
                {
                    warnings.Add(validator);
                }

                //no continue validation if opreation must be abborted.
                if (!result)
                {
                    // Validators after this one are not run, and nothing of theirs appears in the
                    // lists.
                    break;
                }
            }
            return ok;
        }

        public bool IsErrors
        {
            get { return errors.Count > 0; }
        }

        public bool IsWarnings
        {
            get { return warnings.Count > 0; }
        }
        
        public List<IValidator> Errors
        {
            get { return errors; }
        }

        public List<IValidator> Warnings
        {
            get { return warnings; }
        }
    }
}
