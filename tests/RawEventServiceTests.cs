/*
 * Tests the raw-event service against the PostgreSQL database whose connection string is in
 * SCHREIBER_TEST_DB: add and fetch by id, list filters and sorting, and UseSchreiber keeping a
 * caller's registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Melrinix.X.Common.Infrastructure.Data;
using Melrinix.X.Schreiber.FullOnCore.Data;
using Melrinix.X.Schreiber.FullOnCore.DTOs;
using Melrinix.X.Schreiber.FullOnCore.Extensions;
using Melrinix.X.Schreiber.FullOnCore.Services;
using Xunit;

namespace Melrinix.X.Schreiber.FullOnCore.Tests
{
    public class RawEventServiceTests
    {
        /// <summary>
        /// xUnit makes a new instance per test, so filtering on this id hides rows other tests left
        /// in the database.
        /// </summary>
        private readonly Guid _businessId = Guid.NewGuid();

        // A new scope and DbContext each call, as a host has for each request.
        private static IRawEventService Service()
        {
            var services = new ServiceCollection();
            services.AddDbContext<SchreiberDbContext>(o => o.UseNpgsql(Environment.GetEnvironmentVariable("SCHREIBER_TEST_DB")));
            services.AddScoped<IDataAccessor>(sp => sp.GetRequiredService<SchreiberDbContext>());
            // Since each call has its own context, reading through a new service shows Add saved
            // the row rather than only tracking it.
            return services.UseSchreiber().BuildServiceProvider().CreateScope().ServiceProvider.GetRequiredService<IRawEventService>();
        }

        private AddRawEventRequest Request(string type, Guid? streamId = null)
        {
            return new AddRawEventRequest { Type = type, BusinessId = _businessId, StreamId = streamId, UserId = Guid.NewGuid(), Data = new Dictionary<string, object> { ["n"] = 7 } };
        }

        [Fact]
        public async Task Add_StoresTheEvent_AndGetFindsItById_SyncAndAsync()
        {
            var request = Request("Order.Created", Guid.NewGuid());
            var added = (RawEventResponse)Service().Add(request);
            var found = (RawEventResponse)Service().Get(added.Id)!;
            Assert.Equal((request.Type, _businessId, request.UserId, request.StreamId), (found.Type, found.BusinessId, found.UserId, found.StreamId));
            // Data goes in as a dictionary holding n = 7 but returns as a JsonDocument, so 7 is
            // read through RootElement.
            Assert.Equal(7, found.Data!.RootElement.GetProperty("n").GetInt32());
            // The 1 ms tolerance absorbs precision the stored timestamp can lose against the
            // in-memory value.
            Assert.Equal(added.CreatedAt, found.CreatedAt, TimeSpan.FromMilliseconds(1));
            Assert.Null(Service().Get(-1));

            // With no stream id in the request, the test expects the service to assign a non-empty
            // one and return the stored value.
            added = (RawEventResponse)await Service().AddAsync(Request("Order.Created"));
            found = (RawEventResponse)(await Service().GetAsync(added.Id))!;
            Assert.NotEqual(Guid.Empty, found.StreamId);
            Assert.Equal(added.StreamId, found.StreamId);
            Assert.Null(await Service().GetAsync(-1));
        }

        [Fact]
        public async Task Get_FiltersAndSortsByTheQuery()
        {
            var service = Service();
            var stream = Guid.NewGuid();
            service.Add(Request("order.shipped"));
            var paid = (RawEventResponse)service.Add(Request("Invoice.Paid", stream));
            var created = (RawEventResponse)service.Add(Request("Order.Created"));

            // Defaults the business filter to this test's id and returns just the event types, in
            // result order.
            string[] Types(GetRawEventsQuery query)
            {
                query.BusinessId ??= _businessId;
                return service.Get(query).Select(r => ((RawEventResponse)r).Type).ToArray();
            }

            // Sort "TYPE" finds the Type property through the repository's case-insensitive
            // lookup, giving ascending type order.
            Assert.Equal(new[] { "Invoice.Paid", "Order.Created", "order.shipped" }, Types(new GetRawEventsQuery { Sort = "TYPE" }));
            // The expected match of both order events needs ContainsType to trim the text and
            // ignore case.
            Assert.Equal(new[] { "order.shipped", "Order.Created" }, Types(new GetRawEventsQuery { ContainsType = " ORDER " }));
            Assert.Equal(new[] { "Order.Created" }, Types(new GetRawEventsQuery { ExactType = "Order.Created" }));
            Assert.Equal(new[] { "Invoice.Paid" }, Types(new GetRawEventsQuery { StreamId = stream }));
            // The inclusive id range from paid to created leaves out order.shipped, which was
            // added before paid.
            Assert.Equal(new[] { "Invoice.Paid", "Order.Created" }, Types(new GetRawEventsQuery { IdGTE = paid.Id, IdLTE = created.Id }));
            Assert.Empty(Types(new GetRawEventsQuery { BusinessId = Guid.NewGuid() }));
            Assert.Equal(3, (await service.GetAsync(new GetRawEventsQuery { BusinessId = _businessId })).Length);
        }

        [Fact]
        public void UseSchreiber_KeepsAServiceTheCallerRegistered()
        {
            IServiceCollection services = new ServiceCollection();
            // A null-returning factory is enough, since only the descriptor list is inspected and
            // no provider is built.
            var mine = ServiceDescriptor.Singleton<IRawEventService>(sp => null!);
            services.Add(mine);

            // UseSchreiber must leave exactly one IRawEventService descriptor, the caller's own,
            // instead of replacing it or adding another.
            Assert.Same(mine, Assert.Single(services.UseSchreiber(), d => d.ServiceType == typeof(IRawEventService)));
        }
    }
}
