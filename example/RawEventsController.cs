/*
 * Routes raw-events requests to IRawEventService: POST adds an event, GET binds query-string
 * filters to a list query, and GET by id fetches one, each returning the service result as 200 OK.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Melrinix.X.Schreiber.FullOnCore.DTOs;
using Melrinix.X.Schreiber.FullOnCore.Services;

namespace Melrinix.X.Schreiber.FullOnCore.Example
{
    [ApiController]
    [Route("raw-events")]
    public class RawEventsController : ControllerBase
    {
        private readonly IRawEventService _service;

        public RawEventsController(IRawEventService service)
        {
            _service = service;
        }

        [HttpPost]
        public async Task<IActionResult> Add(AddRawEventRequest request)
        {
            return Ok(await _service.AddAsync(request));
        }

        [HttpGet]
        public async Task<IActionResult> Get([FromQuery] GetRawEventsQuery query)
        {
            return Ok(await _service.GetAsync(query));
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get(long id)
        {
            var response = await _service.GetAsync(id);
            // A null result means no event has that id, so it maps to 404.
            return response == null ? NotFound() : Ok(response);
        }
    }
}
