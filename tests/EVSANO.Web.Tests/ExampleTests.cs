/*
 * Integration tests that host the example app in memory. They check that invalid POST bodies come
 * back as problem JSON with one message for the Name field. They also check that GET filters
 * stored items by search and reports both the filtered count and the total count.
 */
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using EVSANO.Web.Example;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace EVSANO.Web.Tests
{
    /// <summary>
    /// The class fixture shares one app instance across these tests, and the item list is static,
    /// so stored items persist between them.
    /// </summary>
    public class ExampleTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly HttpClient _client;

        public ExampleTests(WebApplicationFactory<Program> factory)
        {
            _client = factory.CreateClient();
        }

        [Theory]
        [InlineData("{\"name\":\"ab\"}", "Значение поля должно быть более 3 символов в длину")]
        [InlineData("{}", "Поле обязательно для заполнения")]
        public async Task PostInvalidItem_AnswersValidationProblem(string body, string message)
        {
            // "ab" is shorter than the minimum of 3, and "{}" leaves Name missing; each case is
            // expected to produce a single message under Name.
            var response = await _client.PostAsync("/items", new StringContent(body, Encoding.UTF8, "application/json"));

            var problem = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Equal("application/problem+json", response.Content.Headers.ContentType.MediaType);
            // Assert.Single fails if Name has zero messages or more than one, so only the failing
            // rule may report.
            Assert.Equal(message, Assert.Single(problem.GetProperty("errors").GetProperty("Name").EnumerateArray()).GetString());
        }

        [Fact]
        public async Task GetItems_FiltersBySearch()
        {
            await _client.PostAsJsonAsync("/items", new Item { Name = "desk" });
            await _client.PostAsJsonAsync("/items", new Item { Name = "chair" });

            // "es" matches "desk" but not "chair".
            var list = JsonDocument.Parse(await _client.GetStringAsync("/items?search=es")).RootElement;
            Assert.Equal("desk", Assert.Single(list.GetProperty("data").EnumerateArray()).GetProperty("name").GetString());
            Assert.Equal(1, list.GetProperty("recordsFiltered").GetInt32());
            // recordsTotal counts the whole list, here the two items posted above.
            Assert.Equal(2, list.GetProperty("recordsTotal").GetInt32());
        }
    }
}
