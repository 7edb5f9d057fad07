// The backend stand-in (the insurer's servers are not here): pension values, funds, beneficiaries, retirement age, snapshot and payments.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolsaVia.Server
{
    static class PensionEndpoints
    {
        public static void Map(WebApplication app, Store store, Sessions sessions)
        {
            // Runs a handler for the signed-in customer's pension {number}; 401/404/403 handled here.
            IResult WithPension(HttpRequest req, string number, Func<JsonObject, JsonObject, JsonObject, IResult> handler)
            {
                lock (store.Gate)
                {
                    var (_, user, error) = sessions.Authenticate(req);
                    if (error != null)
                        return error;
                    var (product, pension) = Store.FindPension(user, number);
                    if (pension == null)
                        return Json.Error(404, "PensionNotFound", $"The customer holds no pension {number}.");
                    if (product != null && Store.IsDpaLocked(user, product))
                        return Json.Error(403, "DpaLocked", "The pension's details need a higher data-protection level.");
                    return handler(user, product, pension);
                }
            }

            app.MapGet("/api/pensions/{number}/values", (HttpRequest req, string number) => WithPension(req, number, (user, product, pension) =>
                Json.Ok(new JsonObject
                {
                    ["Pension"] = new JsonObject
                    {
                        ["PolicyNumber"] = Json.Str(product, "PolicyNumber") ?? number,
                        ["FundValue"] = product?["FundValue"]?.DeepClone(),
                        ["FundValueDate"] = product?["FundValueDate"]?.DeepClone(),
                        ["MonthlyValueChange"] = pension["MonthlyValueChange"]?.DeepClone() ?? new JsonArray(),
                    },
                })));

            app.MapGet("/api/pensions/{number}/projection", (HttpRequest req, string number) => WithPension(req, number, (user, product, pension) =>
            {
                var answer = Project(user, product, pension);
                return answer == null ? Json.Error(404, "NoProjection", "No projection is available for this pension.") : Json.Ok(answer);
            }));

            app.MapGet("/api/pensions/{number}/funds", (HttpRequest req, string number) => WithPension(req, number, (user, product, pension) =>
                Json.Ok(FundsAnswer(pension))));

            app.MapPut("/api/pensions/{number}/funds", async (HttpRequest req, string number) =>
            {
                var body = await Json.ReadBody(req);
                return WithPension(req, number, (user, product, pension) =>
                {
                    if (body == null)
                        return Json.BadRequest("A JSON body { InvestmentApproach, Funds } is required.");
                    if (Json.Bool(pension, "AllowFundsAllocationEdit") != true)
                        return Json.Error(409, "FundsAllocationEditNotAllowed", "This pension's fund allocation cannot be changed in the app.");
                    var approach = Json.Str(body, "InvestmentApproach");
                    var range = store.PensionReference["FundRange"] as JsonArray;
                    if (approach == "Managed")
                    {
                        var managed = range.OfType<JsonObject>().First(f => Json.Bool(f, "IsManaged") == true);
                        pension["InvestmentApproach"] = "Managed";
                        pension["Funds"] = new JsonArray(FundEntry(managed, 100));
                    }
                    else if (approach == "ChooseYourOwn")
                    {
                        var funds = Json.Get(body, "Funds") as JsonArray;
                        if (funds == null || funds.Count == 0)
                            return Json.BadRequest("Funds is required for ChooseYourOwn.");
                        var chosen = new JsonArray();
                        var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        var total = 0;
                        foreach (var f in funds.OfType<JsonObject>())
                        {
                            var code = Json.Str(f, "Code");
                            var share = Json.Int(f, "SuggestedAllocation");
                            var known = range.OfType<JsonObject>().FirstOrDefault(r => string.Equals(Json.Str(r, "Code"), code, StringComparison.OrdinalIgnoreCase));
                            if (known == null)
                                return Json.Error(400, "UnknownFund", $"No fund {code} in the range.");
                            if (Json.Bool(known, "IsSoftClosed") == true)
                                return Json.Error(400, "FundSoftClosed", $"Fund {code} takes no new money.");
                            if (!seen.Add(code))
                                return Json.Error(400, "DuplicateFund", $"Fund {code} is listed twice.");
                            if (share == null || share < 1 || share > 100)
                                return Json.Error(400, "InvalidAllocation", "Each SuggestedAllocation is a whole percentage from 1 to 100.");
                            total += share.Value;
                            chosen.Add(FundEntry(known, share.Value));
                        }
                        if (total != 100)
                            return Json.Error(400, "AllocationNotHundred", $"The allocations add up to {total}%, not 100%.");
                        pension["InvestmentApproach"] = "ChooseYourOwn";
                        pension["Funds"] = chosen;
                    }
                    else
                        return Json.BadRequest("InvestmentApproach must be Managed or ChooseYourOwn.");
                    store.Log($"fund allocation of {number} changed to {pension["Funds"].ToJsonString()}");
                    return Json.Ok(FundsAnswer(pension));
                });
            });

            app.MapGet("/api/pensions/fund-range", (HttpRequest req) =>
            {
                lock (store.Gate)
                {
                    var (_, _, error) = sessions.Authenticate(req);
                    return error ?? Json.Ok(store.PensionReference["FundRange"].DeepClone());
                }
            });

            app.MapGet("/api/pensions/{number}/beneficiaries", (HttpRequest req, string number) => WithPension(req, number, (user, product, pension) =>
                Json.Ok(new JsonObject { ["Beneficiaries"] = pension["Beneficiaries"]?.DeepClone() ?? new JsonArray() })));

            app.MapPut("/api/pensions/{number}/beneficiaries", async (HttpRequest req, string number) =>
            {
                var body = await Json.ReadBody(req);
                return WithPension(req, number, (user, product, pension) =>
                {
                    var list = Json.Get(body, "Beneficiaries") as JsonArray;
                    if (list == null)
                        return Json.BadRequest("A JSON body { Beneficiaries: [...] } is required.");
                    var (result, error) = ValidateBeneficiaries(store, list, pension["Beneficiaries"] as JsonArray);
                    if (error != null)
                        return error;
                    pension["Beneficiaries"] = result;
                    store.Log($"beneficiaries of {number} replaced: {result.Count} nominated");
                    return Json.Ok(new JsonObject { ["Beneficiaries"] = result.DeepClone() });
                });
            });

            app.MapGet("/api/pensions/beneficiary-form-values", (HttpRequest req) =>
            {
                lock (store.Gate)
                {
                    var (_, _, error) = sessions.Authenticate(req);
                    return error ?? Json.Ok(store.BeneficiaryForms.DeepClone());
                }
            });

            app.MapGet("/api/pensions/{number}/retirement-age", (HttpRequest req, string number) => WithPension(req, number, (user, product, pension) =>
                Json.Ok(RetirementAnswer(store, user, pension))));

            app.MapPut("/api/pensions/{number}/retirement-age", async (HttpRequest req, string number) =>
            {
                var body = await Json.ReadBody(req);
                return WithPension(req, number, (user, product, pension) =>
                {
                    var age = Json.Int(body, "RetirementAge");
                    if (age == null)
                        return Json.BadRequest("RetirementAge (a whole number) is required.");
                    var limits = (JsonObject)store.PensionReference["RetirementAge"];
                    var min = Json.Int(limits, "Minimum").Value;
                    var max = Json.Int(limits, "Maximum").Value;
                    var dob = Json.Date((JsonObject)Store.Customer(user)["Profile"], "DateOfBirth");
                    if (dob != null)
                        min = Math.Max(min, AgeOn(dob.Value, DateTime.UtcNow.Date) + 1);
                    if (age < min || age > max)
                        return Json.Error(400, "RetirementAgeOutOfRange", $"The retirement age must be from {min} to {max}.",
                            new JsonObject { ["MinimumRetirementAge"] = min, ["MaximumRetirementAge"] = max });
                    pension["RetirementAge"] = age.Value;
                    if (pension["Snapshot"]?["BasicInformation"] is JsonObject info)
                        info["RetirementAge"] = age.Value;
                    store.Log($"retirement age of {number} changed to {age}");
                    return Json.Ok(RetirementAnswer(store, user, pension));
                });
            });

            app.MapGet("/api/pensions/{number}/snapshot", (HttpRequest req, string number) => WithPension(req, number, (user, product, pension) =>
            {
                var secure = Json.Str(product, "SecurePolicyNumber") ?? Json.Str(pension, "SecurePolicyNumber") ?? number;
                var snapshot = pension["Snapshot"] as JsonObject;
                JsonObject report;
                if (snapshot == null)
                    report = new JsonObject { ["Status"] = "Ineligible", ["Report"] = null };
                else
                {
                    var from = Json.Date(snapshot, "ValidFrom");
                    var to = Json.Date(snapshot, "ValidTo");
                    var now = DateTime.UtcNow;
                    if ((from != null && now < from) || (to != null && now > to))
                        report = new JsonObject { ["Status"] = "OutsideValidityPeriod", ["Report"] = null };
                    else
                    {
                        var r = (JsonObject)snapshot.DeepClone();
                        r.Remove("ValidFrom");
                        r.Remove("ValidTo");
                        if (r["BasicInformation"] is JsonObject bi)
                            bi["RetirementAge"] = pension["RetirementAge"]?.DeepClone();
                        if ((pension["MonthlyValueChange"] as JsonArray)?.FirstOrDefault() is JsonObject first && Json.Dec(product, "FundValue") is decimal end)
                            r["Valuation"] = new JsonObject { ["StartValue"] = Json.Dec(first, "Value"), ["EndValue"] = end };
                        var projection = Project(user, product, pension);
                        if (projection != null)
                            r["Projections"] = new JsonObject
                            {
                                ["ProjectedFundValue"] = projection["EstimatedValueAtRetirement"]?.DeepClone(),
                                ["ProjectedAnnualIncome"] = projection["EstimatedAnnualIncome"]?.DeepClone(),
                            };
                        report = new JsonObject { ["Status"] = null, ["Report"] = r };
                    }
                }
                return Json.Ok(new JsonObject { ["SecurePolicyNumber"] = secure, ["Report"] = report });
            }));

            app.MapGet("/api/pensions/{number}/components", (HttpRequest req, string number) => WithPension(req, number, (user, product, pension) =>
            {
                var component = pension["PensionComponent"] as JsonObject;
                return Json.Ok(new JsonObject
                {
                    ["Status"] = component == null ? "Failure" : "Success",
                    ["PensionComponent"] = component?.DeepClone(),
                });
            }));

            app.MapGet("/api/pensions/{number}/validation-criteria", (HttpRequest req, string number) => WithPension(req, number, (user, product, pension) =>
                Json.Ok(new JsonObject { ["ValidationCriteria"] = (pension["ValidationCriteria"] ?? store.PensionReference["ValidationCriteria"]).DeepClone() })));

            app.MapGet("/api/pensions/payment-descriptions", (HttpRequest req) =>
            {
                lock (store.Gate)
                {
                    var (_, _, error) = sessions.Authenticate(req);
                    return error ?? Json.Ok(new JsonObject { ["PaymentDescriptions"] = store.PensionReference["PaymentDescriptions"].DeepClone() });
                }
            });

            app.MapPost("/api/pensions/{number}/single-payments", async (HttpRequest req, string number) =>
            {
                var body = await Json.ReadBody(req);
                return WithPension(req, number, (user, product, pension) =>
                {
                    var amount = Json.Dec(body, "PaymentAmount");
                    var method = Json.Str(body, "PaymentMethod");
                    if (amount == null || (method != "DebitCard" && method != "BACS"))
                        return Json.BadRequest("PaymentAmount and PaymentMethod (DebitCard or BACS) are required.");
                    var criteria = (JsonObject)(pension["ValidationCriteria"] ?? store.PensionReference["ValidationCriteria"]);
                    var min = Json.Dec(criteria, "MinimumAmount") ?? 0;
                    var max = Json.Dec(criteria, "MaximumAmount") ?? decimal.MaxValue;
                    if (amount < min || amount > max)
                        return Json.Error(400, "AmountOutOfRange", $"The payment must be from {min} to {max}.");
                    var funds = Json.Get(body, "Funds") as JsonArray;
                    if (funds != null && funds.OfType<JsonObject>().Sum(f => Json.Int(f, "SuggestedAllocation") ?? 0) != 100)
                        return Json.BadRequest("The funds' shares must add up to 100.");
                    var taxRelief = Json.Bool(product, "HasTaxRelief") == true ? Math.Round(amount.Value * 0.25m, 2) : 0m;
                    var reference = "SP" + Store.NewCode(8);
                    var payments = pension["SinglePayments"] as JsonArray ?? (JsonArray)(pension["SinglePayments"] = new JsonArray());
                    var record = new JsonObject
                    {
                        ["Reference"] = reference,
                        ["PaymentAmount"] = amount.Value,
                        ["TaxReliefAmount"] = taxRelief,
                        ["PaymentMethod"] = method,
                        ["InvestmentApproach"] = Json.Str(body, "InvestmentApproach"),
                        ["Funds"] = funds?.DeepClone(),
                        ["Status"] = method == "BACS" ? "AwaitingTransfer" : "AwaitingCardPayment",
                        ["Requested"] = Json.Iso(DateTime.UtcNow),
                    };
                    payments.Add(record);
                    var answer = (JsonObject)record.DeepClone();
                    answer["Status"] = "Success";
                    answer["PaymentStatus"] = record["Status"]?.DeepClone();
                    if (method == "BACS")
                        answer["BankDetails"] = store.PensionReference["BankDetails"].DeepClone();
                    else
                        answer["CardPaymentUrl"] = $"{req.Scheme}://{req.Host}/web/card-payment?reference={reference}";
                    store.Log($"single payment {reference} of {amount} by {method} requested for {number}"
                        + (funds == null ? "" : " into " + string.Join(", ", funds.OfType<JsonObject>().Select(f => $"{Json.Str(f, "Code")} {Json.Int(f, "SuggestedAllocation")}%"))));
                    return Json.Status(201, answer);
                });
            });
        }

        public const double GrowthRate = 0.04;
        public const double IncomeRate = 0.045;

        /// <summary>
        /// The estimate at the selected retirement age: today's value and a year's regular
        /// contributions, grown at 4% a year; income 4.5% of the pot. Null without a value or age.
        /// </summary>
        static JsonObject Project(JsonObject user, JsonObject product, JsonObject pension)
        {
            var value = (double?)Json.Dec(product, "FundValue");
            var age = Json.Int(pension, "RetirementAge");
            var dob = Json.Date((JsonObject)Store.Customer(user)["Profile"], "DateOfBirth");
            if (value == null || age == null || dob == null || pension["Projection"] is not JsonObject template)
                return null;
            var years = Math.Max(0, age.Value - AgeOn(dob.Value, DateTime.UtcNow.Date));
            var yearly = 12 * ((product["Payments"] as JsonArray)?.OfType<JsonObject>().Sum(p => (double?)Json.Dec(p, "GrossAmount") ?? 0) ?? 0);
            double Pot(double rate)
            {
                var pot = value.Value * Math.Pow(1 + rate, years);
                for (var y = 0; y < years; y++)
                    pot += yearly * Math.Pow(1 + rate, years - y - 1);
                return pot;
            }
            var illustrations = new JsonArray();
            foreach (var rate in IllustrationRates)
                illustrations.Add(new JsonObject
                {
                    ["GrowthRate"] = rate,
                    ["EstimatedValueAtRetirement"] = Math.Round((decimal)Pot(rate), 0),
                    ["EstimatedAnnualIncome"] = Math.Round((decimal)(Pot(rate) * IncomeRate), 0),
                });
            return new JsonObject
            {
                ["RetirementAge"] = age.Value,
                ["YearsToRetirement"] = years,
                ["EstimatedValueAtRetirement"] = Math.Round((decimal)Pot(GrowthRate), 0),
                ["EstimatedAnnualIncome"] = Math.Round((decimal)(Pot(GrowthRate) * IncomeRate), 0),
                ["Assumptions"] = Json.Str(template, "Assumptions"),
                ["Illustrations"] = illustrations,
            };
        }

        /// <summary>The low, medium and high growth rates of the illustrations (2%, 5%, 8% a year).</summary>
        static readonly double[] IllustrationRates = { 0.02, 0.05, 0.08 };

        static JsonObject FundsAnswer(JsonObject pension) => new JsonObject
        {
            ["Status"] = "Success",
            ["Funds"] = pension["Funds"]?.DeepClone() ?? new JsonArray(),
            ["InvestmentApproach"] = pension["InvestmentApproach"]?.DeepClone() ?? "Unknown",
            ["AllowFundsAllocationEdit"] = Json.Bool(pension, "AllowFundsAllocationEdit") == true,
        };

        static JsonObject FundEntry(JsonObject fund, int share) => new JsonObject
        {
            ["Code"] = Json.Str(fund, "Code"),
            ["Name"] = Json.Str(fund, "Name"),
            ["IsSoftClosed"] = Json.Bool(fund, "IsSoftClosed") == true,
            ["SuggestedAllocation"] = share,
        };

        static int AgeOn(DateTime dob, DateTime day)
        {
            var age = day.Year - dob.Year;
            if (day < dob.AddYears(age))
                age--;
            return age;
        }

        static JsonObject RetirementAnswer(Store store, JsonObject user, JsonObject pension)
        {
            var limits = (JsonObject)store.PensionReference["RetirementAge"];
            var age = Json.Int(pension, "RetirementAge");
            var dob = Json.Date((JsonObject)Store.Customer(user)["Profile"], "DateOfBirth");
            var min = Json.Int(limits, "Minimum").Value;
            if (dob != null)
                min = Math.Max(min, AgeOn(dob.Value, DateTime.UtcNow.Date) + 1);
            return new JsonObject
            {
                ["RetirementAge"] = age,
                ["RetirementDate"] = dob != null && age != null ? Json.Iso(dob.Value.AddYears(age.Value)) : null,
                ["MinimumRetirementAge"] = min,
                ["MaximumRetirementAge"] = Json.Int(limits, "Maximum"),
            };
        }

        static (JsonArray, IResult) ValidateBeneficiaries(Store store, JsonArray list, JsonArray existing)
        {
            var titles = (JsonObject)store.BeneficiaryForms["Titles"];
            var relationships = (JsonObject)store.BeneficiaryForms["Relationships"];
            var countries = (JsonObject)store.BeneficiaryForms["Countries"];
            if (list.Count > 10)
                return (null, Json.Error(400, "TooManyBeneficiaries", "At most 10 beneficiaries can be nominated."));
            var result = new JsonArray();
            var total = 0;
            var index = 0;
            foreach (var item in list)
            {
                index++;
                if (item is not JsonObject b)
                    return (null, Json.BadRequest($"Beneficiary {index} is not an object."));
                var first = Json.Str(b, "FirstName")?.Trim();
                var last = Json.Str(b, "LastName")?.Trim();
                var title = Json.Str(b, "Title");
                var relationship = Json.Str(b, "Relationship");
                var share = Json.Int(b, "Percentage");
                if (string.IsNullOrEmpty(first) || string.IsNullOrEmpty(last))
                    return (null, Json.Error(400, "InvalidBeneficiary", $"Beneficiary {index}: FirstName and LastName are required."));
                if (title != null && !titles.ContainsKey(title))
                    return (null, Json.Error(400, "InvalidBeneficiary", $"Beneficiary {index}: Title {title} is not one of the form's titles."));
                if (relationship == null || !relationships.ContainsKey(relationship))
                    return (null, Json.Error(400, "InvalidBeneficiary", $"Beneficiary {index}: Relationship must be one of the form's relationships."));
                if (share == null || share < 1 || share > 100)
                    return (null, Json.Error(400, "InvalidBeneficiary", $"Beneficiary {index}: Percentage is a whole number from 1 to 100."));
                var dob = Json.Date(b, "DateOfBirth");
                if (Json.Str(b, "DateOfBirth") != null && (dob == null || dob > DateTime.UtcNow))
                    return (null, Json.Error(400, "InvalidBeneficiary", $"Beneficiary {index}: DateOfBirth is not a past date."));
                var address = Json.Get(b, "Address") as JsonObject;
                var country = Json.Str(address, "Country");
                if (country != null && !countries.ContainsKey(country))
                    return (null, Json.Error(400, "InvalidBeneficiary", $"Beneficiary {index}: Address.Country must be one of the form's country codes."));
                total += share.Value;
                var id = Json.Str(b, "BeneficiaryId");
                if (id != null && existing?.OfType<JsonObject>().Any(e => Json.Str(e, "BeneficiaryId") == id) != true)
                    return (null, Json.Error(400, "InvalidBeneficiary", $"Beneficiary {index}: no existing beneficiary {id}; leave BeneficiaryId out for a new one."));
                result.Add(new JsonObject
                {
                    ["BeneficiaryId"] = id ?? "B" + Store.NewCode(6),
                    ["Title"] = title,
                    ["FirstName"] = first,
                    ["LastName"] = last,
                    ["Relationship"] = relationship,
                    ["DateOfBirth"] = dob != null ? Json.Iso(dob.Value) : null,
                    ["Percentage"] = share.Value,
                    ["Address"] = address?.DeepClone(),
                });
            }
            if (list.Count > 0 && total != 100)
                return (null, Json.Error(400, "PercentagesNotHundred", $"The shares add up to {total}%, not 100%."));
            return (result, null);
        }
    }
}
